// Stand-in for the CAD host's user settings (the inflation and AMI mesh defaults the plug-in reads). Not the real host.
namespace OblaLio
{
    public enum InflationGrowthRateType
    {
        Geometric = 0,
        Exponential = 1,
        Linear = 2
    }

    public enum InflationCollisionAvoidance
    {
        None = 0,
        LayerCompression = 1,
        StairStepping = 2
    }

    public enum InflationToggle
    {
        No = 0,
        Yes = 1
    }

    /// <summary>Inflation defaults the meshing driver is handed.</summary>
    public class InflationSettings
    {
        public InflationSettings()
        {
            DefaultUsePostSmoothing = InflationToggle.Yes;
            DefaultSmoothIteration = 5;
            DefaultAspectRatio = 0.5;
            DefaultGapFactor = 0.5;
            DefaultMaxAngle = 140.0;
            DefaultFilletRatio = 1.0;
            DefaultGrowthRateType = InflationGrowthRateType.Geometric;
            DefaultCollisionAvoidance = InflationCollisionAvoidance.LayerCompression;
            DefaultFixFirstLayer = InflationToggle.No;
        }

        public InflationToggle DefaultUsePostSmoothing { get; set; }
        public uint DefaultSmoothIteration { get; set; }
        public double DefaultAspectRatio { get; set; }
        public double DefaultGapFactor { get; set; }
        public double DefaultMaxAngle { get; set; }
        public double DefaultFilletRatio { get; set; }
        public InflationGrowthRateType DefaultGrowthRateType { get; set; }
        public InflationCollisionAvoidance DefaultCollisionAvoidance { get; set; }
        public InflationToggle DefaultFixFirstLayer { get; set; }
    }

    /// <summary>AMI mesh defaults.</summary>
    public class AmiMeshSettings
    {
        public enum ElementOrderType
        {
            Linear = 0,
            Quadratic = 1
        }

        public AmiMeshSettings()
        {
            ElementOrderOption = ElementOrderType.Linear;
        }

        public ElementOrderType ElementOrderOption { get; set; }
    }

    /// <summary>The user's settings; Default is the one instance the host keeps.</summary>
    public class UserSettings
    {
        private static readonly UserSettings _default = new UserSettings();

        public UserSettings()
        {
            InflationSettings = new InflationSettings();
            AmiMeshSettings = new AmiMeshSettings();
        }

        public static UserSettings Default
        {
            get { return _default; }
        }

        public InflationSettings InflationSettings { get; private set; }
        public AmiMeshSettings AmiMeshSettings { get; private set; }
    }
}
