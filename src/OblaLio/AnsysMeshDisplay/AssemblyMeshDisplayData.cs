/*
 * Keeps a map from part id to per-part mesh display data, creating PartMeshDisplayDataHYDRA
 * entries on demand and forwarding each one's MeshFinished event through its own
 * UpdateMeshGraphics event. UpdatePartId re-keys data when a part's id changes, and Reset unhooks
 * the handlers and empties the map. The model manager, mesher, region config and meshing state
 * given to the constructor are passed unchanged to each part entry it creates.
 */
using System.Collections.Generic;
using Ansys.Common.Interop.AnsMeshingDriver;
using Ansys.Common.Interop.DSPartMgr;
using Ansys.Common.Interop.HydraMesh;
using Ansys.Modeling.Modeler;
using OblaLio;
using OblaLio.AnsysModelingInterfaces;
using OblaLio.AnsysModelingInterfaces.ComponentReferences;

namespace OblaLio.AnsysMeshDisplay
{
    public class AssemblyMeshDisplayData :
        IAssemblyDisplayMeshModProvider, IAssemblyMeshDisplayData
    {
        /// <summary>
        /// Raised with the part entry's own sender and event args.
        /// </summary>
        public event OnUpdateMeshGraphicsHandler UpdateMeshGraphics;

        /// <summary>
        /// Cleared by Reset; nothing else in this class reads it.
        /// </summary>
        public bool CollectingNewPartIds
        {
            get { return _doCollectNewPartIds; }
            set { _doCollectNewPartIds = value; }
        }

        public AssemblyMeshDisplayData(IAnsysModelManager modelManager, ILorlaLin meshModeler, IRegionMeshConfig regionMeshConfig, IMeshingState meshingState)
        {
            _partIdToMeshDisplayData = new Dictionary<uint, IAnsysBodyMesh>();

            _modelManager = modelManager;
            _meshingState = meshingState;
            _regionMeshConfig = regionMeshConfig;
            _meshModeler = meshModeler;
        }

        ~AssemblyMeshDisplayData()
        {
            // Runs at garbage collection, unhooking part events and clearing the map.
            Reset();
        }

        /// <summary>
        /// Returns the live dictionary, not a copy, so callers' changes alter this map.
        /// </summary>
        public IDictionary<uint, IAnsysBodyMesh> MeshedPartsDisplayData
        {
            get
            {
                return _partIdToMeshDisplayData;
            }
        }

        /// <summary>
        /// The old key is not removed: with {5: A}, UpdatePartId(5, 9) leaves {5: A, 9: A}; if 9 is
        /// already mapped, its entry is kept, though A has already received the new id.
        /// </summary>
        public void UpdatePartId(uint oldPartId, uint newPartId, out bool hadMeshData)
        {
            hadMeshData = false;
            IAnsysBodyMesh meshData;

            if (!_partIdToMeshDisplayData.TryGetValue(oldPartId, out meshData))
            {
                return;
            }

            if (meshData is PartMeshDisplayDataHYDRA)
            {
                PartMeshDisplayDataHYDRA partData = (PartMeshDisplayDataHYDRA)meshData;
                if (partData != null)
                {
                    // hadMeshData is true only for a non-empty PartMeshDisplayDataHYDRA entry.
                    hadMeshData = !partData.IsEmpty;
                    partData.SetPartId(newPartId);
                }
            }

            if (!_partIdToMeshDisplayData.ContainsKey(newPartId))
            {
                _partIdToMeshDisplayData.Add(newPartId, meshData);
            }
        }

        /// <summary>
        /// Returns the existing entry for partId if there is one; otherwise creates, subscribes and
        /// stores a new entry under that id.
        /// </summary>
        public void CreateMeshDisplayData(uint partId, out IAnsysBodyMesh meshData)
        {
            meshData = null;
            if (!_partIdToMeshDisplayData.TryGetValue(partId, out meshData))
            {
                PartMeshDisplayDataHYDRA crMeshData =
                    new PartMeshDisplayDataHYDRA(_modelManager, _meshModeler, _regionMeshConfig, _meshingState, partId);

                // Removed again in Reset; an entry mapped under two ids is unsubscribed twice, and
                // the second removal does nothing.
                crMeshData.MeshFinished += MeshDataOnMeshFinished;
                meshData = crMeshData;
                _partIdToMeshDisplayData.Add(partId, crMeshData);
            }
        }

        void MeshDataOnMeshFinished(object sender, MeshGraphicsEventArgs eventArgs)
        {
            // With no subscribers the finished event is dropped.
            if (UpdateMeshGraphics != null)
            {
                UpdateMeshGraphics(sender, eventArgs);
            }
        }

        public void Reset()
        {
            foreach (var keyValuePair in _partIdToMeshDisplayData)
            {
                if (keyValuePair.Value is PartMeshDisplayDataHYDRA)
                {
                    PartMeshDisplayDataHYDRA partData = (PartMeshDisplayDataHYDRA)keyValuePair.Value;
                    if (partData != null)
                    {
                        partData.MeshFinished -= MeshDataOnMeshFinished;
                    }
                }
            }

            _partIdToMeshDisplayData.Clear();
            _doCollectNewPartIds = false;
        }

        /// <summary>
        /// Creates display data for the part as a side effect, and leaves partMeshProvider
        /// unchanged when the entry is not PartMeshDisplayDataHYDRA.
        /// </summary>
        public void GetPartDisplayMeshModProvider(uint partId, ref IPartDisplayMeshModProvider partMeshProvider)
        {
            IAnsysBodyMesh meshData;
            CreateMeshDisplayData(partId, out meshData);
            if (meshData is PartMeshDisplayDataHYDRA)
            {
                PartMeshDisplayDataHYDRA crMeshData = (PartMeshDisplayDataHYDRA)meshData;
                partMeshProvider = crMeshData;
                return;
            }
        }

        /// <summary>
        /// Shared by every member; entries may appear under more than one id after UpdatePartId.
        /// </summary>
        private IDictionary<uint, IAnsysBodyMesh> _partIdToMeshDisplayData;
        private IAnsysModelManager _modelManager;
        private IMeshingState _meshingState;
        private IRegionMeshConfig _regionMeshConfig;
        private ILorlaLin _meshModeler;
        bool _doCollectNewPartIds;
    }
}
