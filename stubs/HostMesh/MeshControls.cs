// Stand-in for the CAD host's sizing mesh controls (edge size, face size, beam size): children of a part attached to
// its edges, faces or beams. Not the real host.
namespace OblaLio
{
    using System.Collections.Generic;
    using System.Linq;

    public interface IAnalysisMeshEdgeControl : IEvaluation, IAnsysMeshEdgeControlParameters
    {
        new AnalysisMeshDefinition Definition { get; }

        ICollection<INominalEdge> Edges { get; }

        void RemoveEdges(ICollection<INominalEdge> edges);

        void Delete();
    }

    public interface IAnalysisMeshFaceControl : IEvaluation, IAnsysMeshFaceControlParameters
    {
        new AnalysisMeshDefinition Definition { get; }

        ICollection<INominalFace> Faces { get; }

        void RemoveFaces(ICollection<INominalFace> faces);

        void Delete();
    }

    public interface IAnalysisMeshBeamSizeControl : IEvaluation, IAnsysMeshEdgeControlParameters
    {
        ICollection<IBeam> Beams { get; }
    }

    /// <summary>Edge sizing values, kept in the mesh object's property bag.</summary>
    public abstract class AnalysisMeshSizeControl : AnalysisMeshObject, IAnsysMeshEdgeControlParameters
    {
        protected AnalysisMeshSizeControl(IPart parent)
            : base(parent)
        {
        }

        public AnalysisEdgeControlSizeMode SizeMode
        {
            get { return Get<AnalysisEdgeControlSizeMode>(); }
            set { Set(value); }
        }

        public double? ElementSize
        {
            get { return Get<double?>(); }
            set { Set(value); }
        }

        public int? EdgeDivision
        {
            get { return Get<int?>(); }
            set { Set(value); }
        }

        public AnalysisMeshControlBehavior Behavior
        {
            get { return Get<AnalysisMeshControlBehavior>(); }
            set { Set(value); }
        }

        public AnalysisMeshControlBiasType BiasType
        {
            get { return Get<AnalysisMeshControlBiasType>(); }
            set { Set(value); }
        }

        public BiasOptions BiasOption
        {
            get { return Get<BiasOptions>(); }
            set { Set(value); }
        }

        public double? BiasFactor
        {
            get { return Get<double?>(); }
            set { Set(value); }
        }

        public double? BiasGrowthRate
        {
            get { return Get<double?>(); }
            set { Set(value); }
        }

    }

    /// <summary>Edge sizing on edges of a part.</summary>
    public class AnalysisMeshEdgeControl : AnalysisMeshSizeControl, IAnalysisMeshEdgeControl
    {
        private AnalysisMeshEdgeControl(IPart parent)
            : base(parent)
        {
        }

        public ICollection<INominalEdge> Edges
        {
            get { return Attached<INominalEdge>(); }
        }

        public void RemoveEdges(ICollection<INominalEdge> edges)
        {
            Detach(edges, Definition.Edges);
        }

        /// <summary>
        /// Creates an edge sizing under the part on the edges with the values of copyFrom (when given); a given
        /// edgeDivision replaces the copied number of divisions.
        /// </summary>
        public static IAnalysisMeshEdgeControl Create(IPart parent, ICollection<INominalEdge> edges, IAnalysisMeshEdgeControl copyFrom, int? edgeDivision)
        {
            var control = new AnalysisMeshEdgeControl(parent);
            control.Attach(edges, control.Definition.Edges);
            control.CopyValues(copyFrom, typeof(IAnsysMeshEdgeControlParameters));
            if (edgeDivision.HasValue)
            {
                control.EdgeDivision = edgeDivision;
            }

            return control;
        }

        /// <summary>The edge sizing on the edge, or null.</summary>
        public static IAnalysisMeshEdgeControl GetControl(INominalEdge edge)
        {
            return FindAttached<IAnalysisMeshEdgeControl>(edge);
        }
    }

    /// <summary>Beam sizing on beams of a part.</summary>
    public class AnalysisMeshBeamSizeControl : AnalysisMeshSizeControl, IAnalysisMeshBeamSizeControl
    {
        private AnalysisMeshBeamSizeControl(IPart parent)
            : base(parent)
        {
        }

        public ICollection<IBeam> Beams
        {
            get { return Attached<IBeam>(); }
        }

        /// <summary>Creates a beam sizing under the part on the beams with the values of copyFrom (when given).</summary>
        public static IAnalysisMeshBeamSizeControl Create(IPart parent, ICollection<IBeam> beams, IAnalysisMeshBeamSizeControl copyFrom)
        {
            var control = new AnalysisMeshBeamSizeControl(parent);
            control.Attach(beams, control.Definition.Beams);
            control.CopyValues(copyFrom, typeof(IAnsysMeshEdgeControlParameters));
            return control;
        }
    }

    /// <summary>Face sizing on faces of a part.</summary>
    public class AnalysisMeshFaceControl : AnalysisMeshObject, IAnalysisMeshFaceControl
    {
        private AnalysisMeshFaceControl(IPart parent)
            : base(parent)
        {
        }

        public double? ElementSize
        {
            get { return Get<double?>(); }
            set { Set(value); }
        }

        public double? DefeatureSize
        {
            get { return Get<double?>(); }
            set { Set(value); }
        }

        public double? GrowthRate
        {
            get { return Get<double?>(); }
            set { Set(value); }
        }

        public SizeFunctionType? SizeFunction
        {
            get { return Get<SizeFunctionType?>(); }
            set { Set(value); }
        }

        public double? CurvatureMinimumSize
        {
            get { return Get<double?>(); }
            set { Set(value); }
        }

        public double? CurvatureNormalAngle
        {
            get { return Get<double?>(); }
            set { Set(value); }
        }

        public double? ProximityMinimumSize
        {
            get { return Get<double?>(); }
            set { Set(value); }
        }

        public ProximitySizeFunctionSource? ProximitySizeFunctionSource
        {
            get { return Get<ProximitySizeFunctionSource?>(); }
            set { Set(value); }
        }

        public int? NumCellsAcrossGaps
        {
            get { return Get<int?>(); }
            set { Set(value); }
        }

        public ICollection<INominalFace> Faces
        {
            get { return Attached<INominalFace>(); }
        }

        public void RemoveFaces(ICollection<INominalFace> faces)
        {
            Detach(faces, Definition.Faces);
        }

        /// <summary>Creates a face sizing under the part on the faces with the values of copyFrom (when given).</summary>
        public static IAnalysisMeshFaceControl Create(IPart parent, ICollection<INominalFace> faces, IAnalysisMeshFaceControl copyFrom)
        {
            var control = new AnalysisMeshFaceControl(parent);
            control.Attach(faces, control.Definition.Faces);
            control.CopyValues(copyFrom, typeof(IAnsysMeshFaceControlParameters));
            return control;
        }

        /// <summary>The face sizing on the face, or null.</summary>
        public static IAnalysisMeshFaceControl GetControl(INominalFace face)
        {
            return FindAttached<IAnalysisMeshFaceControl>(face);
        }
    }
}
