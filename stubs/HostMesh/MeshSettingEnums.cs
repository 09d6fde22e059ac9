// Stand-in for the CAD host's mesh setting enums (OblaLio analysis mesh settings). Not the real host.
namespace OblaLio
{
    /// <summary>Physics the mesh is made for.</summary>
    public enum PhysicsType
    {
        Mechanical = 0,
        CFD = 1,
        Electromagnetic = 2
    }

    /// <summary>Size function; the values are the meshing driver's size function options.</summary>
    public enum SizeFunctionType
    {
        Adaptive = 0,
        Enum = 1,
        Curvature = 2,
        Proximity = 3,
        Uniform = 4,
        FSF_Both = Enum,
        FSF_Curvature = Curvature,
        FSF_Proximity = Proximity,
        FSF_Uniform = Uniform
    }

    /// <summary>Element shape; every value but Automatic is one below the driver's element shape.</summary>
    public enum ElementShapeType
    {
        Automatic = 0,
        Tetrahedral = 1,
        Hexahedral = 2,
        Triangles = 3,
        Quadrilaterals = 4,
        PPT_Adaptive = Automatic
    }

    /// <summary>Solid element shape default stored in the default settings.</summary>
    public enum PhysicsShapeType
    {
        PST_Automatic = 0,
        PST_Tetrahedral = 1
    }

    public enum ProximitySizeFunctionSource
    {
        ProximityBy_Faces = 0,
        ProximityBy_Edges = 1,
        ProximityBy_Elements = 2
    }

    public enum ProximityDirectionType
    {
        PDT_Outer = 1,
        PDT_Inner = 2,
        PDT_OuterInner = 3
    }

    public enum MeshSmoother
    {
        MS_Low = 0,
        MS_Medium = 1,
        MS_High = 2
    }

    /// <summary>Shape checking; the values but Automatic are the driver's shape checking values.</summary>
    public enum ShapeCheckingType
    {
        Automatic = 0,
        SHC_Standard = 1,
        SHC_Aggressive = 2
    }

    public enum MeshBasedDefeaturingType
    {
        None = 0,
        Manual = 1,
        Automatic = 2
    }

    public enum MidsideNodesType
    {
        AutomaticPerBody = 0,
        No = 1,
        Yes = 2
    }

    public enum Range
    {
        R_Kept = 0,
        R_Dropped = 1
    }

    public enum PatchConformingTriangleSurfaceMesher
    {
        PCTSM_ProgramControlled = 0,
        PCTSM_DelaunayAdvancingFront = 1
    }

    public enum ToggleOffOn
    {
        OFF_DISABLE = 0,
        IGNORESECOND_ENABLE = 1
    }

    public enum BlockingDecompositionType
    {
        BD_13 = 0,
        BD_3_2_1X = 1
    }

    public enum CartesianGridType
    {
        CGT_NoSelection = 0
    }

    public enum CartesianSizeType
    {
        CST_EntireBlock = 0
    }

    public enum BlockMaterialOption
    {
        BMO_AssignEmpty = 0
    }

    public enum MeshMethodType
    {
        MMT_AnyWay = 0
    }

    public enum SplitAngleType
    {
        SAT_Default = 0
    }

    /// <summary>Mesh quality metric the plug-in reports.</summary>
    public enum MetricTypeEnum
    {
        Skewness = 0,
        AspectRatio = 1,
        OrthogonalQuality = 2
    }

    /// <summary>Where a face mesh's settings come from.</summary>
    public enum AnsysSettingSource
    {
        None = 0,
        AppliedFinish = 1
    }

    public enum AnalysisEdgeControlSizeMode
    {
        ElementSize = 0,
        NumberOfDivisions = 1,
        Divisions = NumberOfDivisions
    }

    /// <summary>Sizing behaviour; the values are what the driver's sizing control holds.</summary>
    public enum AnalysisMeshControlBehavior
    {
        Hard = 0,
        Soft = 1
    }

    public enum AnalysisMeshControlBiasType
    {
        NoBias = 0,
        SmallToLarge = 1,
        LargeToSmall = 2
    }

    public enum BiasOptions
    {
        BiasFactor = 0,
        BiasGrowthRate = 1
    }

    public enum InflationOptions
    {
        FollowLocalSeeding = 0,
        ConformToPlacement = 1,
        AddSeedsWhenNeeded = 2,
        KeepFirstLayer = 3,
        WorstElementQuality = 4
    }

    public enum MapMeshMethod
    {
        Automatic = 0,
        SingleEdgeToMany = 1,
        CornersPlusDivisions = 2,
        CornersPlusSelectedEdges = 3,
        NonMappableAlgorithm = 4,
        HalfFullCornersPlusDivisions = 5,
        CornersPlusSelectedVertices = 6,
        CornersPlusSelectedEdgesAndVertices = 7,
        UseBodySetting = 8
    }

    public enum MapMeshType
    {
        Quadrilaterals = 0,
        Triangles = 1
    }

    public enum MapMeshConstrainBoundary
    {
        No = 0,
        Yes = 1
    }

    /// <summary>Whether a mapped face control's element size is used.</summary>
    public enum ActiveMapSize
    {
        Inactive = 0,
        ActiveMapSize = 1
    }

    public enum MatchTransformationType
    {
        Cyclic = 0,
        Arbitrary = 1
    }
}
