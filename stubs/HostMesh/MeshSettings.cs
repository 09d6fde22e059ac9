// Stand-in for the CAD host's body and face mesh settings (children of a part, attached to bodies or faces). Not the real host.
namespace OblaLio
{
    using System.Collections.Generic;
    using System.Linq;

    public interface IAnalysisMeshBodySettings : IEvaluation, IAnsysMeshSettingsParameters
    {
        new AnalysisMeshDefinition Definition { get; }

        double? BodyDiagonal { get; set; }

        void CopyAllSettings(IAnalysisMeshBodySettings source);

        IDictionary<string, string> GetAllDefaultValues();

        void UpdateDefaults(IDictionary<string, string> defaults);
    }

    public interface IAnalysisMeshFaceSettings : IEvaluation, IAnsysMeshSettingsParameters
    {
        new AnalysisMeshDefinition Definition { get; }

        void CopyAllSettings(IAnalysisMeshFaceSettings source);
    }

    /// <summary>The settings values, kept in the mesh object's property bag (explicit value, else default, else null).</summary>
    public abstract class AnalysisMeshSettings : AnalysisMeshObject, IAnsysMeshSettingsParameters
    {
        protected AnalysisMeshSettings(IPart parent)
            : base(parent)
        {
        }

        public PhysicsType? Physics
        {
            get { return Get<PhysicsType?>(); }
            set { Set(value); }
        }

        public ElementShapeType? ElementShape
        {
            get { return Get<ElementShapeType?>(); }
            set { Set(value); }
        }

        public ElementShapeType? SolidElementShape
        {
            get { return Get<ElementShapeType?>(); }
            set { Set(value); }
        }

        public SizeFunctionType? SizeFunction
        {
            get { return Get<SizeFunctionType?>(); }
            set { Set(value); }
        }

        public bool? UseFixedSizeFunctionForSheets
        {
            get { return Get<bool?>(); }
            set { Set(value); }
        }

        public double? MinimumSize
        {
            get { return Get<double?>(); }
            set { Set(value); }
        }

        public double? ProximityMinimumSize
        {
            get { return Get<double?>(); }
            set { Set(value); }
        }

        public double? MaximumFaceSize
        {
            get { return Get<double?>(); }
            set { Set(value); }
        }

        public double? MaximumSize
        {
            get { return Get<double?>(); }
            set { Set(value); }
        }

        public ProximitySizeFunctionSource? ProximitySizeFunctionSources
        {
            get { return Get<ProximitySizeFunctionSource?>(); }
            set { Set(value); }
        }

        public ProximityDirectionType? ProximityDirection
        {
            get { return Get<ProximityDirectionType?>(); }
            set { Set(value); }
        }

        public double? GrowthRate
        {
            get { return Get<double?>(); }
            set { Set(value); }
        }

        public double? CurvatureNormalAngle
        {
            get { return Get<double?>(); }
            set { Set(value); }
        }

        public uint? NumberOfCellsAcrossGap
        {
            get { return Get<uint?>(); }
            set { Set(value); }
        }

        public MeshSmoother? Smoothing
        {
            get { return Get<MeshSmoother?>(); }
            set { Set(value); }
        }

        public double? AdaptiveResolution
        {
            get { return Get<double?>(); }
            set { Set(value); }
        }

        public bool? AutomaticElementSize
        {
            get { return Get<bool?>(); }
            set { Set(value); }
        }

        public double? ElementSeedSize
        {
            get { return Get<double?>(); }
            set { Set(value); }
        }

        public ShapeCheckingType? ShapeChecking
        {
            get { return Get<ShapeCheckingType?>(); }
            set { Set(value); }
        }

        public MidsideNodesType? MidsideNodes
        {
            get { return Get<MidsideNodesType?>(); }
            set { Set(value); }
        }

        public MidsideNodesType? SheetMidsideNodes
        {
            get { return Get<MidsideNodesType?>(); }
            set { Set(value); }
        }

        public bool? ForceStraightEdgeSides
        {
            get { return Get<bool?>(); }
            set { Set(value); }
        }

        public PatchConformingTriangleSurfaceMesher? PatchConformingTriangleSurfaceMesher
        {
            get { return Get<PatchConformingTriangleSurfaceMesher?>(); }
            set { Set(value); }
        }

        public MeshBasedDefeaturingType? MeshBasedDefeaturing
        {
            get { return Get<MeshBasedDefeaturingType?>(); }
            set { Set(value); }
        }

        public double? DefeaturingTolerance
        {
            get { return Get<double?>(); }
            set { Set(value); }
        }

        public bool? RemoveSmallHoles
        {
            get { return Get<bool?>(); }
            set { Set(value); }
        }

        public double? HoleRemovalTolerance
        {
            get { return Get<double?>(); }
            set { Set(value); }
        }

        public bool? UseAllProcessors
        {
            get { return Get<bool?>(); }
            set { Set(value); }
        }

        public int? ProcessorLimit
        {
            get { return Get<int?>(); }
            set { Set(value); }
        }

    }

    /// <summary>Mesh settings of one or more bodies of a part.</summary>
    public class AnalysisMeshBodySettings : AnalysisMeshSettings, IAnalysisMeshBodySettings
    {
        private double? _bodyDiagonal;

        private AnalysisMeshBodySettings(IPart parent)
            : base(parent)
        {
        }

        public double? BodyDiagonal
        {
            get { return _bodyDiagonal; }
            set
            {
                _bodyDiagonal = value;
                Definition.Touch();
            }
        }

        public void CopyAllSettings(IAnalysisMeshBodySettings source)
        {
            CopyValues(source, typeof(IAnsysMeshSettingsParameters));
        }

        /// <summary>Creates body settings under the part for the bodies, copying the values of copyFrom when given.</summary>
        public static IAnalysisMeshBodySettings Create(IPart parent, ICollection<INominalBody> bodies, IAnalysisMeshBodySettings copyFrom)
        {
            var settings = new AnalysisMeshBodySettings(parent);
            settings.Attach(bodies, settings.Definition.Bodies);
            if (copyFrom != null)
            {
                settings.CopyAllSettings(copyFrom);
                settings.BodyDiagonal = copyFrom.BodyDiagonal;
                settings.UpdateDefaults(copyFrom.GetAllDefaultValues());
            }

            return settings;
        }

        /// <summary>The settings attached to the body, or null.</summary>
        public static IAnalysisMeshBodySettings GetSettings(INominalBody body)
        {
            return FindAttached<IAnalysisMeshBodySettings>(body);
        }

        /// <summary>The settings of each of the bodies that has some.</summary>
        public static IDictionary<INominalBody, IAnalysisMeshBodySettings> GetSettings(IEnumerable<INominalBody> bodies)
        {
            var result = new Dictionary<INominalBody, IAnalysisMeshBodySettings>();
            foreach (INominalBody body in bodies ?? Enumerable.Empty<INominalBody>())
            {
                IAnalysisMeshBodySettings settings = GetSettings(body);
                if (body != null && settings != null && !result.ContainsKey(body))
                {
                    result.Add(body, settings);
                }
            }

            return result;
        }
    }

    /// <summary>Mesh settings of one or more faces of a part.</summary>
    public class AnalysisMeshFaceSettings : AnalysisMeshSettings, IAnalysisMeshFaceSettings
    {
        private AnalysisMeshFaceSettings(IPart parent)
            : base(parent)
        {
        }

        public void CopyAllSettings(IAnalysisMeshFaceSettings source)
        {
            CopyValues(source, typeof(IAnsysMeshSettingsParameters));
        }

        /// <summary>Creates face settings under the part for the faces, copying the values of copyFrom when given.</summary>
        public static IAnalysisMeshFaceSettings Create(IPart parent, ICollection<INominalFace> faces, IAnalysisMeshFaceSettings copyFrom)
        {
            var settings = new AnalysisMeshFaceSettings(parent);
            settings.Attach(faces, settings.Definition.Faces);
            if (copyFrom != null)
            {
                settings.CopyAllSettings(copyFrom);
            }

            return settings;
        }

        /// <summary>The settings attached to the face, or null.</summary>
        public static IAnalysisMeshFaceSettings GetSettings(INominalFace face)
        {
            return FindAttached<IAnalysisMeshFaceSettings>(face);
        }

        /// <summary>The settings of each of the faces that has some.</summary>
        public static IDictionary<INominalFace, IAnalysisMeshFaceSettings> GetSettings(IEnumerable<INominalFace> faces)
        {
            var result = new Dictionary<INominalFace, IAnalysisMeshFaceSettings>();
            foreach (INominalFace face in faces ?? Enumerable.Empty<INominalFace>())
            {
                IAnalysisMeshFaceSettings settings = GetSettings(face);
                if (face != null && settings != null && !result.ContainsKey(face))
                {
                    result.Add(face, settings);
                }
            }

            return result;
        }
    }
}
