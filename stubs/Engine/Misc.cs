// Stand-in for the Ansys meshing engine (COM interop): display provider interfaces, assembly mesh, modeler edge keys. Not the real engine.
using System;
using System.IO;
using Ansys.Common.Interop.HydraMesh;

namespace Ansys.Common.Interop.AnsMeshingDriver
{
    public enum _eElementType
    {
        eUnknown = 0,
        eLine2 = 1,
        eTri3 = 2,
        eQuad4 = 3,
        eTet4 = 4,
        eHex8 = 5
    }

    /// <summary>
    /// The plug-in's display of one part's mesh: told which nodes and elements went away, reset, and finished.
    /// </summary>
    public interface IPartDisplayMeshModProvider
    {
        void SetNodeIdsDeleted(int numNodeIds, int[] nodeIds);
        void SetElementIdsDeleted(int numElementIds, int[] elementIds, uint[] refIds);
        void Reset();
        void Finish(MessageSeverity iMsgState);
    }

    /// <summary>
    /// The plug-in's display of the assembly's mesh: hands out the part displays.
    /// </summary>
    public interface IAssemblyDisplayMeshModProvider
    {
        void GetPartDisplayMeshModProvider(uint partId, ref IPartDisplayMeshModProvider partMeshProvider);
    }
}

namespace Ansys.Common.Interop.AnsStdObjects
{
    /// <summary>
    /// The assembly mesh (ACMO) of a configuration.
    /// </summary>
    public interface IAssemblyMesh
    {
        int BaseConfigurationId { get; }
        int CurrentConfiguration { get; set; }
        void Save(string fileName);
    }

    /// <summary>
    /// An assembly mesh over a region mesh config: saving writes the config's meshes.
    /// </summary>
    public class AssemblyMesh : IAssemblyMesh
    {
        private readonly RegionMeshConfig _config;

        public AssemblyMesh(RegionMeshConfig config)
        {
            _config = config;
            BaseConfigurationId = (int)config.Id;
            CurrentConfiguration = BaseConfigurationId;
        }

        public int BaseConfigurationId { get; private set; }

        public int CurrentConfiguration { get; set; }

        public RegionMeshConfig RegionMeshConfig
        {
            get { return _config; }
        }

        public void Save(string fileName)
        {
            if (CurrentConfiguration != (int)_config.Id)
            {
                throw new InvalidOperationException("Only the configuration of the region mesh config can be saved.");
            }
            _config.SaveToFile(fileName, MeshFileTypeEnum.MFT_Acmo);
        }
    }
}

namespace Ansys.Modeling.Modeler
{
    /// <summary>
    /// A modeler edge key paired with the edge's reference id.
    /// </summary>
    public struct ModelerEdgeKeyEdgeRefIdPair
    {
        /// <summary>
        /// This stub's constructor keeps neither argument, while the engine's pair holds the edge
        /// key and the edge reference id it is given.
        /// </summary>
        public ModelerEdgeKeyEdgeRefIdPair(long edgeKey, uint edgeRefId)
        {
        }
    }
}
