// Stand-in for the OblaLio CAD host: contract interfaces the meshing plug-in implements (mesh modeler, trackers, statistics, metrics, display data, global options). Not the real host.
namespace OblaLio
{
    using System.Collections.Generic;

    using OblaLio.AnsysModelingInterfaces;
    using OblaLio.AnsysModelingInterfaces.ComponentReferences;
    using OblaLio.Collections;

    /// <summary>
    /// The mesh modeler as the host's trackers, helpers and display data see it.
    /// </summary>
    public interface ILorlaLin
    {
        IAnsysModelManager ModelManager { get; }

        IList<IEvaluation> CachedTopos { get; }

        IDictionary<IAnsysPartReference, Set<IAnsysTopologyReference>> BodyRefsByPartRefToUpdateGraphics { get; }

        bool ShowAmiMeshQualityFlag { get; }

        MetricTypeEnum MetricType { get; }

        bool IsTopologyMeshed(IAnsysTopologyReference topologyReference);

        bool IsActiveAndHasMesh(IAnsysTopologyReference topologyReference);

        void SetEntityListToDirty(ICollection<IAnsysTopologyReference> topologyReferences);
    }
}

namespace AnsysInterfaces.MeshModeler
{
    using System.Collections.Generic;

    using Foundation;
    using OblaLio;
    using OblaLio.AnsysModelingInterfaces.ComponentReferences;

    /// <summary>
    /// Tracks one kind of mesh control under a part and reports the topology its changes dirty.
    /// </summary>
    public interface IMeshControlTracker
    {
        ICollection<IAnsysTopologyReference> HighlightTopology { get; }

        IAnsysMeshUpdatedTopologyCollection GetUpdates();
    }

    public interface IMeshControlTrackerManager
    {
        IAnsysMeshUpdatedTopologyCollection Updates { get; }

        ICollection<IAnsysTopologyReference> HighlightTopology { get; }

        void Track(IEvaluation partEval, ILorlaLin meshModeler);

        bool HasUpdates();

        void IgnoreUpdatesForUndoRedo();
    }

    public interface IMeshingStatistics
    {
        bool HasRegionMeshData(IAnsysTopologyReference topologyReference);

        void GetMeshStatistics(IAnsysTopologyReference topologyReference, out int totalNumElements, out int totalNumNodes);

        void GetMeshStatistics(ICollection<IAnsysTopologyReference> topologyReferences, out int totalNumElements, out int totalNumNodes);

        int GetNumNodesPerEdge(IAnsysTopologyReference edgeRef);

        void GetNodeAndElementDistributions(ICollection<IAnsysTopologyReference> topologyReferences, out int numMidNodes,
            out int numCornerNodes, out int numSharedNodes, out int numLineElems, out int numBeamElems, out int numTriElems,
            out int numQuadElems, out int numWedgeElems, out int numPyramidElems, out int numTetElems, out int numHexElems,
            out int numPolyElems);

        void GetNodeAndElementDistributions(IAnsysTopologyReference topologyReference, out int numMidNodes,
            out int numCornerNodes, out int numSharedNodes, out int numLineElems, out int numBeamElems, out int numTriElems,
            out int numQuadElems, out int numWedgeElems, out int numPyramidElems, out int numTetElems, out int numHexElems,
            out int numPolyElems);

        IMeshStatisticsInfo GetMeshStatisticsInfo(ICollection<IAnsysTopologyReference> topologyReferences);
    }

    public interface IMeshingMetrics
    {
        void GetMeshMetrics(IAnsysTopologyReference topologyReference, out double maxMetric, out double minMetric,
            out double avgMetric, out double stdDeviation);

        void GetMeshMetrics(ICollection<IAnsysTopologyReference> topologyReferences, out double maxMetric,
            out double minMetric, out double avgMetric, out double stdDeviation);
    }
}

namespace Foundation
{
    /// <summary>
    /// Node and element counts of a mesh, by kind.
    /// </summary>
    public interface IMeshStatisticsInfo
    {
        int TotalNodes { get; }

        int TotalElements { get; }

        int NumberOfMidNodes { get; }

        int NumberOfCornerNodes { get; }

        int NumberOfSharedNodes { get; }

        int NumberOfMpNodes { get; }

        int NumberOfBoundaryNodes { get; }

        int NumberOfMatchNodes { get; }

        int NumberOfInflationNodes { get; }

        int NumberOfOrientationNodes { get; }

        int NumberOfLineElements { get; }

        int NumberOfBeamElements { get; }

        int NumberOfTriangleElements { get; }

        int NumberOfQuadrilateralElements { get; }

        int NumberOfPentagonElements { get; }

        int NumberOfHexagonElements { get; }

        int NumberOfHeptagonElements { get; }

        int NumberOfOctagonElements { get; }

        int NumberOfPolygonElements { get; }

        int NumberOfTetrahedralElements { get; }

        int NumberOfWedgeElements { get; }

        int NumberOfPyramidElements { get; }

        int NumberOfHexahedralElements { get; }

        int NumberOfPolyhedralElements { get; }
    }
}

namespace OblaLio.AnsysModelingInterfaces
{
    using System.Collections.Generic;

    using OblaLio.AnsysModelingInterfaces.ComponentReferences;

    /// <summary>
    /// Global mesh option defaults and sweepable-body queries.
    /// </summary>
    public interface IAnsysGlobalMeshOptions
    {
        Dictionary<string, string> CalculateInitialDefaultSettings(double diagonal, bool isSolid);

        Dictionary<string, string> CalculateDefaultsForModifiedPhysicsType(PhysicsType newPhysics, double maximumSize = 0);

        bool IsBodySweepable(IAnsysTopologyReference bodyRef);

        ICollection<IEvaluation> FindSweepableBodiesOnPart(uint partId, bool fromAttributesInit = false);

        bool FindAllSweepableBodiesInfoOnParts(List<uint> partIds, out ICollection<IEvaluation> sweepableBodies,
            out ICollection<IEvaluation> sourceTargetFaces, out ICollection<IEvaluation> mappableFaces);

        bool FindSourceTargetFacesOnSweepableBody(IAnsysTopologyReference bodyRef,
            out ICollection<IEvaluation> sourceTargetFaces, out ICollection<IEvaluation> mappableFaces);

        void ReInitialize();
    }

    /// <summary>
    /// The mesh display data of the assembly: one body-mesh display per part id.
    /// </summary>
    public interface IAssemblyMeshDisplayData
    {
        IDictionary<uint, IAnsysBodyMesh> MeshedPartsDisplayData { get; }

        void CreateMeshDisplayData(uint partId, out IAnsysBodyMesh meshData);

        void Reset();
    }

    /// <summary>
    /// The mesh display of a part's bodies.
    /// </summary>
    public interface IAnsysBodyMesh
    {
        AnsysMeshState MeshState { get; }
    }

    /// <summary>
    /// The mesh display of a face.
    /// </summary>
    public interface IAnsysFaceMesh
    {
        void SetSettingSource(AnsysSettingSource setSource);
    }

    /// <summary>
    /// Marks display objects that carry mesh data.
    /// </summary>
    public interface IHasMesh
    {
    }

    /// <summary>
    /// Marks display objects that track a mesh state.
    /// </summary>
    public interface IAnsysMeshState
    {
    }

    /// <summary>
    /// Marks display objects backed by an engine region mesh.
    /// </summary>
    public interface IAnsysRegionMesh
    {
    }

    /// <summary>
    /// Marks display objects that give node and element counts.
    /// </summary>
    public interface IAnsysMeshStatistics
    {
    }
}
