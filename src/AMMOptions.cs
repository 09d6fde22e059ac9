namespace LorlaLin
{
    using Ansys.Common.Interop.AnsMeshingDriver;
    using Ansys.Common.Interop.DSPartMgr;
    using Ansys.Common.Interop.HydraMesh;
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Options class for definining how the 
    /// <see cref="LorlaLinWriter"/> exports the AMM files.
    /// </summary>
    public class AMMOptions
    {
        /// <summary>
        /// Only AssemblyId and UniqueGuid get explicit defaults here. Every reference-typed option
        /// below stays null until the caller assigns it.
        /// </summary>
        public AMMOptions()
        {
            this.AssemblyId = 0;
            // Guid.Empty is kept until a caller supplies its own guid for tagging topology
            // attributes.
            this.UniqueGuid = Guid.Empty;
        }
        
        /// <summary>
        /// Lets to Mesh writers know to skip all parts not in this assembly Id
        /// </summary>
        public uint AssemblyId 
        { 
            get; 
            set; 
        }

        /// <summary>
        /// Guid used in the attributes on the Topologies to associate them with 
        /// the entries in the Data Signature
        /// </summary>
        public Guid UniqueGuid
        {
            get;
            set;
        }

        /// <summary>
        /// Object holding the details of the heterogenous mesh data of the part/assembly
        /// </summary>
        public IRegionMeshConfig RegionMesh
        {
            get;
            set;
        }

        /// <summary>
        /// Object holding the details of the part/assembly
        /// </summary>
        public IPmPartMgr PartManager
        {
            get;
            set;
        }

        /// <summary>
        /// Object holding the Ansys Meshing Statistics
        /// </summary>
        public IMeshingStateEngine MeshingStateEngine
        {
            get;
            set;
        }

        /// <summary>
        /// The path to save temp files to
        /// </summary>
        public string TempDir
        {
            get;
            set;
        }

        /// <summary>
        /// External UNS file supplied by an engineering topology writer
        /// </summary>
        public string UNSMeshFileForEngineeringTopology 
        { 
            get; 
            set; 
        }

        /// <summary>
        /// The part Ids that you would like an engineering topology to be generated for
        /// </summary>
        public ICollection<uint> PartIdsForEngineeringTopology
        {
            // This defaults to null, not an empty collection, so a null list and an empty list can
            // reach the writers as separate states.
            get; 
            set;
        }
    }
}
