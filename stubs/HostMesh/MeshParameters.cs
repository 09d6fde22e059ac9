// Stand-in for the CAD host's mesh parameter interfaces that the plug-in's UpdateMesh reads, with plain settable
// implementations a test or the example fills. Not the real host.
namespace OblaLio
{
    /// <summary>Global, body or face mesh settings; an unset value (null) falls back to the parent's.</summary>
    public interface IAnsysMeshSettingsParameters
    {
        PhysicsType? Physics { get; set; }
        ElementShapeType? ElementShape { get; set; }
        ElementShapeType? SolidElementShape { get; set; }
        SizeFunctionType? SizeFunction { get; set; }
        bool? UseFixedSizeFunctionForSheets { get; set; }
        double? MinimumSize { get; set; }
        double? ProximityMinimumSize { get; set; }
        double? MaximumFaceSize { get; set; }
        double? MaximumSize { get; set; }
        ProximitySizeFunctionSource? ProximitySizeFunctionSources { get; set; }
        ProximityDirectionType? ProximityDirection { get; set; }
        double? GrowthRate { get; set; }
        double? CurvatureNormalAngle { get; set; }
        uint? NumberOfCellsAcrossGap { get; set; }
        MeshSmoother? Smoothing { get; set; }
        double? AdaptiveResolution { get; set; }
        bool? AutomaticElementSize { get; set; }
        double? ElementSeedSize { get; set; }
        ShapeCheckingType? ShapeChecking { get; set; }
        MidsideNodesType? MidsideNodes { get; set; }
        MidsideNodesType? SheetMidsideNodes { get; set; }
        bool? ForceStraightEdgeSides { get; set; }
        PatchConformingTriangleSurfaceMesher? PatchConformingTriangleSurfaceMesher { get; set; }
        MeshBasedDefeaturingType? MeshBasedDefeaturing { get; set; }
        double? DefeaturingTolerance { get; set; }
        bool? RemoveSmallHoles { get; set; }
        double? HoleRemovalTolerance { get; set; }
        bool? UseAllProcessors { get; set; }
        int? ProcessorLimit { get; set; }
    }

    /// <summary>Edge (and beam) sizing.</summary>
    public interface IAnsysMeshEdgeControlParameters
    {
        AnalysisEdgeControlSizeMode SizeMode { get; set; }
        double? ElementSize { get; set; }
        int? EdgeDivision { get; set; }
        AnalysisMeshControlBehavior Behavior { get; set; }
        AnalysisMeshControlBiasType BiasType { get; set; }
        BiasOptions BiasOption { get; set; }
        double? BiasFactor { get; set; }
        double? BiasGrowthRate { get; set; }
    }

    /// <summary>Face sizing.</summary>
    public interface IAnsysMeshFaceControlParameters
    {
        double? ElementSize { get; set; }
        double? DefeatureSize { get; set; }
        double? GrowthRate { get; set; }
        SizeFunctionType? SizeFunction { get; set; }
        double? CurvatureMinimumSize { get; set; }
        double? CurvatureNormalAngle { get; set; }
        double? ProximityMinimumSize { get; set; }
        ProximitySizeFunctionSource? ProximitySizeFunctionSource { get; set; }
        int? NumCellsAcrossGaps { get; set; }
    }

    /// <summary>Body sizing (the plug-in passes these through without reading values).</summary>
    public interface IAnsysMeshBodyControlParameters
    {
    }

    /// <summary>Mapped face meshing (face style).</summary>
    public interface IAnsysMeshFaceStyleControlParameters
    {
        MapMeshMethod Method { get; set; }
        MapMeshType MeshType { get; set; }
        int? NumberDivision { get; set; }
        MapMeshConstrainBoundary ConstrainBoundary { get; set; }
        ActiveMapSize SizeActive { get; set; }
        double? ElementSize { get; set; }
    }

    /// <summary>Inflation (boundary layers).</summary>
    public interface IAnsysMeshBoundaryLayersControlParameters
    {
        InflationOptions InflationOptions { get; set; }
        int? NumLayers { get; set; }
        int? MaxLayers { get; set; }
        double? GrowthRate { get; set; }
        double? MaxThickness { get; set; }
        double? FirstLayerHeight { get; set; }
        double? TransitionRatio { get; set; }
        double? FirstAspectRatio { get; set; }
        double? AspectRatio { get; set; }
    }

    /// <summary>Match (periodic) control.</summary>
    public interface IAnsysMeshMatchControlParameters
    {
        MatchTransformationType Transformation { get; set; }
        double? DefaultTolerance { get; set; }
    }

    public class AnsysMeshSettingsParameters : IAnsysMeshSettingsParameters
    {
        public PhysicsType? Physics { get; set; }
        public ElementShapeType? ElementShape { get; set; }
        public ElementShapeType? SolidElementShape { get; set; }
        public SizeFunctionType? SizeFunction { get; set; }
        public bool? UseFixedSizeFunctionForSheets { get; set; }
        public double? MinimumSize { get; set; }
        public double? ProximityMinimumSize { get; set; }
        public double? MaximumFaceSize { get; set; }
        public double? MaximumSize { get; set; }
        public ProximitySizeFunctionSource? ProximitySizeFunctionSources { get; set; }
        public ProximityDirectionType? ProximityDirection { get; set; }
        public double? GrowthRate { get; set; }
        public double? CurvatureNormalAngle { get; set; }
        public uint? NumberOfCellsAcrossGap { get; set; }
        public MeshSmoother? Smoothing { get; set; }
        public double? AdaptiveResolution { get; set; }
        public bool? AutomaticElementSize { get; set; }
        public double? ElementSeedSize { get; set; }
        public ShapeCheckingType? ShapeChecking { get; set; }
        public MidsideNodesType? MidsideNodes { get; set; }
        public MidsideNodesType? SheetMidsideNodes { get; set; }
        public bool? ForceStraightEdgeSides { get; set; }
        public PatchConformingTriangleSurfaceMesher? PatchConformingTriangleSurfaceMesher { get; set; }
        public MeshBasedDefeaturingType? MeshBasedDefeaturing { get; set; }
        public double? DefeaturingTolerance { get; set; }
        public bool? RemoveSmallHoles { get; set; }
        public double? HoleRemovalTolerance { get; set; }
        public bool? UseAllProcessors { get; set; }
        public int? ProcessorLimit { get; set; }

        /// <summary>Global settings for a uniform mesh of the given element size (what a test or the example starts from).</summary>
        public static AnsysMeshSettingsParameters Uniform(double elementSize)
        {
            return new AnsysMeshSettingsParameters
            {
                Physics = PhysicsType.Mechanical,
                SizeFunction = SizeFunctionType.Uniform,
                ElementShape = ElementShapeType.Quadrilaterals,
                SolidElementShape = ElementShapeType.Hexahedral,
                MaximumFaceSize = elementSize,
                MaximumSize = elementSize,
                MinimumSize = elementSize / 4,
                ProximityMinimumSize = elementSize / 4,
                GrowthRate = 1.2,
                CurvatureNormalAngle = 0.5,
                NumberOfCellsAcrossGap = 3
            };
        }
    }

    public class AnsysMeshEdgeControlParameters : IAnsysMeshEdgeControlParameters
    {
        public AnalysisEdgeControlSizeMode SizeMode { get; set; }
        public double? ElementSize { get; set; }
        public int? EdgeDivision { get; set; }
        public AnalysisMeshControlBehavior Behavior { get; set; }
        public AnalysisMeshControlBiasType BiasType { get; set; }
        public BiasOptions BiasOption { get; set; }
        public double? BiasFactor { get; set; }
        public double? BiasGrowthRate { get; set; }
    }

    public class AnsysMeshFaceControlParameters : IAnsysMeshFaceControlParameters
    {
        public double? ElementSize { get; set; }
        public double? DefeatureSize { get; set; }
        public double? GrowthRate { get; set; }
        public SizeFunctionType? SizeFunction { get; set; }
        public double? CurvatureMinimumSize { get; set; }
        public double? CurvatureNormalAngle { get; set; }
        public double? ProximityMinimumSize { get; set; }
        public ProximitySizeFunctionSource? ProximitySizeFunctionSource { get; set; }
        public int? NumCellsAcrossGaps { get; set; }
    }

    public class AnsysMeshFaceStyleControlParameters : IAnsysMeshFaceStyleControlParameters
    {
        public MapMeshMethod Method { get; set; }
        public MapMeshType MeshType { get; set; }
        public int? NumberDivision { get; set; }
        public MapMeshConstrainBoundary ConstrainBoundary { get; set; }
        public ActiveMapSize SizeActive { get; set; }
        public double? ElementSize { get; set; }
    }

    public class AnsysMeshBoundaryLayersControlParameters : IAnsysMeshBoundaryLayersControlParameters
    {
        public InflationOptions InflationOptions { get; set; }
        public int? NumLayers { get; set; }
        public int? MaxLayers { get; set; }
        public double? GrowthRate { get; set; }
        public double? MaxThickness { get; set; }
        public double? FirstLayerHeight { get; set; }
        public double? TransitionRatio { get; set; }
        public double? FirstAspectRatio { get; set; }
        public double? AspectRatio { get; set; }
    }

    public class AnsysMeshMatchControlParameters : IAnsysMeshMatchControlParameters
    {
        public MatchTransformationType Transformation { get; set; }
        public double? DefaultTolerance { get; set; }
    }
}
