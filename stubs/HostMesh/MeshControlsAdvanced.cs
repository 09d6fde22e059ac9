// Stand-in for the CAD host's face style (mapped), boundary layers (inflation) and match mesh controls: children of a
// part attached to its faces, edges and vertices. Not the real host.
namespace OblaLio
{
    using System.Collections.Generic;
    using System.Linq;
    using OblaLio.AnsysModelingInterfaces;
    using OblaLio.AnsysModelingInterfaces.ComponentReferences;

    public interface IAnalysisMeshFaceStyleControl : IEvaluation, IAnsysMeshFaceStyleControlParameters
    {
        new AnalysisMeshDefinition Definition { get; }

        ICollection<INominalFace> Faces { get; }

        ICollection<INominalVertex> CornerVertices { get; }

        ICollection<INominalVertex> EndVertices { get; }

        ICollection<INominalVertex> SideVertices { get; }

        void RemoveFaces(ICollection<INominalFace> faces);

        void Delete();
    }

    public interface IAnalysisMeshBoundaryLayersControl : IEvaluation, IAnsysMeshBoundaryLayersControlParameters
    {
        new AnalysisMeshDefinition Definition { get; }

        ICollection<INominalFace> Faces { get; }

        ICollection<INominalEdge> Edges { get; }

        /// <summary>The faces (or edges) the layers of an edge attachment grow towards.</summary>
        ICollection<IEvaluation> DirectionTargets { get; }

        void RemoveFaces(ICollection<INominalFace> faces);

        void RemoveEdges(ICollection<INominalEdge> edges);

        void Delete();
    }

    public interface IAnalysisMeshMatchControl : IEvaluation, IAnsysMeshMatchControlParameters
    {
        new AnalysisMeshDefinition Definition { get; }

        /// <summary>The high (receiving) faces.</summary>
        ICollection<INominalFace> Faces { get; }

        /// <summary>The low (giving) faces.</summary>
        ICollection<INominalFace> LowFaces { get; }

        /// <summary>Axis points: high center, x and z direction points, then the low ones (3 values each).</summary>
        ICollection<double> AxisCollection { get; }

        ICollection<IEvaluation> VertexCollection { get; }

        double? RotationAngle { get; set; }

        void RemoveFaces(ICollection<INominalFace> faces);

        void Delete();
    }

    /// <summary>Mapped face meshing on faces of a part, with its corner, end and side vertices.</summary>
    public class AnalysisMeshFaceStyleControl : AnalysisMeshObject, IAnalysisMeshFaceStyleControl
    {
        private readonly List<INominalVertex> _corners = new List<INominalVertex>();
        private readonly List<INominalVertex> _ends = new List<INominalVertex>();
        private readonly List<INominalVertex> _sides = new List<INominalVertex>();

        private AnalysisMeshFaceStyleControl(IPart parent)
            : base(parent)
        {
        }

        public MapMeshMethod Method
        {
            get { return Get<MapMeshMethod>(); }
            set { Set(value); }
        }

        public MapMeshType MeshType
        {
            get { return Get<MapMeshType>(); }
            set { Set(value); }
        }

        public int? NumberDivision
        {
            get { return Get<int?>(); }
            set { Set(value); }
        }

        public MapMeshConstrainBoundary ConstrainBoundary
        {
            get { return Get<MapMeshConstrainBoundary>(); }
            set { Set(value); }
        }

        public ActiveMapSize SizeActive
        {
            get { return Get<ActiveMapSize>(); }
            set { Set(value); }
        }

        public double? ElementSize
        {
            get { return Get<double?>(); }
            set { Set(value); }
        }

        public ICollection<INominalFace> Faces
        {
            get { return Attached<INominalFace>(); }
        }

        public ICollection<INominalVertex> CornerVertices
        {
            get { return _corners.Where(vertex => !vertex.IsDeleted).ToList(); }
        }

        public ICollection<INominalVertex> EndVertices
        {
            get { return _ends.Where(vertex => !vertex.IsDeleted).ToList(); }
        }

        public ICollection<INominalVertex> SideVertices
        {
            get { return _sides.Where(vertex => !vertex.IsDeleted).ToList(); }
        }

        public void RemoveFaces(ICollection<INominalFace> faces)
        {
            Detach(faces, Definition.Faces);
        }

        /// <summary>Sets the corner, end and side vertices of the mapping (null leaves a list as it is).</summary>
        public void SetVertices(IEnumerable<INominalVertex> corners, IEnumerable<INominalVertex> ends, IEnumerable<INominalVertex> sides)
        {
            Replace(_corners, corners);
            Replace(_ends, ends);
            Replace(_sides, sides);
        }

        /// <summary>
        /// Creates a mapped face control under the part on the faces with the values of copyFrom (when given); its
        /// corner/end/side vertices are copyFrom's mapped through vertexMap (old vertex to new vertex; one the map lacks
        /// stays when it lies on a body of the faces).
        /// </summary>
        public static IAnalysisMeshFaceStyleControl Create(IPart parent, ICollection<INominalFace> faces, IAnalysisMeshFaceStyleControl copyFrom,
                                                           IDictionary<IEvaluation, IEvaluation> vertexMap)
        {
            var control = new AnalysisMeshFaceStyleControl(parent);
            control.Attach(faces, control.Definition.Faces);
            if (copyFrom != null)
            {
                control.CopyValues(copyFrom, typeof(IAnsysMeshFaceStyleControlParameters));
                control.SetVertices(MapVertices(copyFrom.CornerVertices, vertexMap, faces), MapVertices(copyFrom.EndVertices, vertexMap, faces),
                                    MapVertices(copyFrom.SideVertices, vertexMap, faces));
            }

            return control;
        }

        /// <summary>The mapped face control on the face, or null.</summary>
        public static IAnalysisMeshFaceStyleControl GetControl(INominalFace face)
        {
            return FindAttached<IAnalysisMeshFaceStyleControl>(face);
        }

        private void Replace(List<INominalVertex> list, IEnumerable<INominalVertex> vertices)
        {
            if (vertices == null)
            {
                return;
            }

            foreach (INominalVertex vertex in list)
            {
                Definition.Vertices.Remove(vertex.Moniker);
            }

            list.Clear();
            foreach (INominalVertex vertex in vertices.Where(item => item != null).Distinct())
            {
                list.Add(vertex);
                Definition.Vertices.Add(vertex.Moniker);
            }

            Definition.Touch();
        }

        /// <summary>Each vertex's image in vertexMap; a vertex the map lacks stays when it is alive on a body of the faces.</summary>
        private static IEnumerable<INominalVertex> MapVertices(IEnumerable<INominalVertex> vertices, IDictionary<IEvaluation, IEvaluation> vertexMap,
                                                               ICollection<INominalFace> faces)
        {
            var bodies = new List<INominalBody>();
            foreach (INominalFace face in faces ?? new List<INominalFace>())
            {
                AnalysisMeshBoundaryLayersControl.AddBody(bodies, face);
            }

            var result = new List<INominalVertex>();
            foreach (INominalVertex vertex in vertices)
            {
                IEvaluation mapped;
                if (vertexMap != null && vertexMap.TryGetValue(vertex, out mapped))
                {
                    if (mapped is INominalVertex)
                    {
                        result.Add((INominalVertex)mapped);
                    }
                }
                else if (!vertex.IsDeleted && bodies.Contains(vertex.GetParent<INominalBody>()))
                {
                    result.Add(vertex);
                }
            }

            return result;
        }
    }

    /// <summary>Inflation on faces (or on edges of sheets, growing towards direction targets) of a part.</summary>
    public class AnalysisMeshBoundaryLayersControl : AnalysisMeshObject, IAnalysisMeshBoundaryLayersControl
    {
        private readonly List<IEvaluation> _directionTargets = new List<IEvaluation>();

        private AnalysisMeshBoundaryLayersControl(IPart parent)
            : base(parent)
        {
        }

        public InflationOptions InflationOptions
        {
            get { return Get<InflationOptions>(); }
            set { Set(value); }
        }

        public int? NumLayers
        {
            get { return Get<int?>(); }
            set { Set(value); }
        }

        public int? MaxLayers
        {
            get { return Get<int?>(); }
            set { Set(value); }
        }

        public double? GrowthRate
        {
            get { return Get<double?>(); }
            set { Set(value); }
        }

        public double? MaxThickness
        {
            get { return Get<double?>(); }
            set { Set(value); }
        }

        public double? FirstLayerHeight
        {
            get { return Get<double?>(); }
            set { Set(value); }
        }

        public double? TransitionRatio
        {
            get { return Get<double?>(); }
            set { Set(value); }
        }

        public double? FirstAspectRatio
        {
            get { return Get<double?>(); }
            set { Set(value); }
        }

        public double? AspectRatio
        {
            get { return Get<double?>(); }
            set { Set(value); }
        }

        public ICollection<INominalFace> Faces
        {
            get { return Attached<INominalFace>().Where(face => !_directionTargets.Contains(face)).ToList(); }
        }

        public ICollection<INominalEdge> Edges
        {
            get { return Attached<INominalEdge>().Where(edge => !_directionTargets.Contains(edge)).ToList(); }
        }

        public ICollection<IEvaluation> DirectionTargets
        {
            get { return _directionTargets.Where(target => !target.IsDeleted).ToList(); }
        }

        public void RemoveFaces(ICollection<INominalFace> faces)
        {
            Detach(faces, Definition.Faces);
        }

        public void RemoveEdges(ICollection<INominalEdge> edges)
        {
            Detach(edges, Definition.Edges);
        }

        /// <summary>
        /// Creates an inflation under the part on the faces with the values of copyFrom (when given); the face
        /// attachment keeps no direction targets (targetMap is accepted as the host passes it).
        /// </summary>
        public static IAnalysisMeshBoundaryLayersControl Create(IPart parent, ICollection<INominalFace> faces, IAnalysisMeshBoundaryLayersControl copyFrom,
                                                                IDictionary<IEvaluation, HashSet<IEvaluation>> targetMap)
        {
            var control = new AnalysisMeshBoundaryLayersControl(parent);
            control.Attach(faces, control.Definition.Faces);
            control.CopyValues(copyFrom, typeof(IAnsysMeshBoundaryLayersControlParameters));
            return control;
        }

        /// <summary>
        /// Creates an inflation under the part on the edges with the values of copyFrom (when given); the direction
        /// targets are the values of targetMap (old target to new target).
        /// </summary>
        public static IAnalysisMeshBoundaryLayersControl Create(IPart parent, ICollection<INominalEdge> edges, IAnalysisMeshBoundaryLayersControl copyFrom,
                                                                IDictionary<IEvaluation, IEvaluation> targetMap)
        {
            var control = new AnalysisMeshBoundaryLayersControl(parent);
            control.Attach(edges, control.Definition.Edges);
            control.CopyValues(copyFrom, typeof(IAnsysMeshBoundaryLayersControlParameters));
            if (targetMap != null)
            {
                List<IEvaluation> targets = targetMap.Values.Where(target => target != null).Distinct().ToList();
                control._directionTargets.AddRange(targets);
                control.Attach(targets, control.Definition.DirectionTargets);
            }

            return control;
        }

        /// <summary>The inflation on the face or edge, or null.</summary>
        public static IAnalysisMeshBoundaryLayersControl GetControl(IEvaluation faceOrEdge)
        {
            return ChildrenOf<AnalysisMeshBoundaryLayersControl>(PartOf(faceOrEdge))
                .FirstOrDefault(control => !control.IsDeleted && !control._directionTargets.Contains(faceOrEdge) &&
                                           control.IsAttachedTo(faceOrEdge));
        }

        /// <summary>
        /// References of the bodies that hold, or touch across an edge, one of the faces or edges and carry an inflation.
        /// </summary>
        public static ICollection<IAnsysTopologyReference> GetAdjacentBodiesWithBoundaryLayersControl(IAnsysModelManager modelManager,
                                                                                                       ICollection<IEvaluation> evaluations)
        {
            var bodies = new List<INominalBody>();
            foreach (IEvaluation evaluation in evaluations ?? new List<IEvaluation>())
            {
                AddBody(bodies, evaluation);
                var edges = new List<INominalEdge>();
                if (evaluation is INominalFace)
                {
                    edges.AddRange(((INominalFace)evaluation).Edges);
                }
                else if (evaluation is INominalEdge)
                {
                    edges.Add((INominalEdge)evaluation);
                }

                foreach (INominalFace face in edges.SelectMany(edge => edge.Faces))
                {
                    AddBody(bodies, face);
                }
            }

            return BodyReferences(modelManager, bodies.Where(HasBoundaryLayersControl));
        }

        private static bool HasBoundaryLayersControl(INominalBody body)
        {
            return ChildrenOf<AnalysisMeshBoundaryLayersControl>(PartOf(body))
                .Any(control => !control.IsDeleted && control.LiveReferences.Any(item => item.GetParent<INominalBody>() == body));
        }

        internal static void AddBody(ICollection<INominalBody> bodies, IEvaluation evaluation)
        {
            INominalBody body = evaluation as INominalBody ?? (evaluation == null ? null : evaluation.GetParent<INominalBody>());
            if (body != null && !bodies.Contains(body))
            {
                bodies.Add(body);
            }
        }

        internal static ICollection<IAnsysTopologyReference> BodyReferences(IAnsysModelManager modelManager, IEnumerable<INominalBody> bodies)
        {
            var references = new List<IAnsysTopologyReference>();
            foreach (INominalBody body in bodies)
            {
                IAnsysTopologyReference reference = modelManager.QueryHelper.GetTopologyReferenceFromEvaluation(body);
                if (reference != null && !references.Contains(reference))
                {
                    references.Add(reference);
                }
            }

            return references;
        }
    }

    /// <summary>Match control between high and low faces of a part.</summary>
    public class AnalysisMeshMatchControl : AnalysisMeshObject, IAnalysisMeshMatchControl
    {
        private readonly List<INominalFace> _lowFaces = new List<INominalFace>();
        private readonly List<double> _axis = new List<double>();
        private readonly List<IEvaluation> _vertices = new List<IEvaluation>();

        private AnalysisMeshMatchControl(IPart parent)
            : base(parent)
        {
        }

        public MatchTransformationType Transformation
        {
            get { return Get<MatchTransformationType>(); }
            set { Set(value); }
        }

        public double? DefaultTolerance
        {
            get { return Get<double?>(); }
            set { Set(value); }
        }

        public double? RotationAngle
        {
            get { return Get<double?>(); }
            set { Set(value); }
        }

        public ICollection<INominalFace> Faces
        {
            get { return Attached<INominalFace>().Where(face => !_lowFaces.Contains(face)).ToList(); }
        }

        public ICollection<INominalFace> LowFaces
        {
            get { return _lowFaces.Where(face => !face.IsDeleted).ToList(); }
        }

        public ICollection<double> AxisCollection
        {
            get { return _axis.ToList(); }
        }

        public ICollection<IEvaluation> VertexCollection
        {
            get { return _vertices.ToList(); }
        }

        public void RemoveFaces(ICollection<INominalFace> faces)
        {
            foreach (INominalFace face in faces ?? new List<INominalFace>())
            {
                _lowFaces.Remove(face);
            }

            Detach(faces, Definition.Faces);
        }

        /// <summary>
        /// Creates a match control under the part on the faces (the low faces may be among them), the low faces
        /// being the giving side, with the axis points and vertices given, and the values of parameters (when given).
        /// </summary>
        public static IAnalysisMeshMatchControl Create(IPart parent, ICollection<INominalFace> faces, ICollection<INominalFace> lowFaces,
                                                       ICollection<double> axisCollection, ICollection<IEvaluation> vertexCollection,
                                                       IAnsysMeshMatchControlParameters parameters)
        {
            var control = new AnalysisMeshMatchControl(parent);
            control.Attach(faces, control.Definition.Faces);
            List<INominalFace> low = (lowFaces ?? new List<INominalFace>()).Where(face => face != null).Distinct().ToList();
            control._lowFaces.AddRange(low);
            control.Attach(low, control.Definition.Faces);
            control._axis.AddRange(axisCollection ?? new List<double>());
            control._vertices.AddRange(vertexCollection ?? new List<IEvaluation>());
            control.CopyValues(parameters, typeof(IAnsysMeshMatchControlParameters));
            return control;
        }

        /// <summary>The match control on the (high or low) face, or null.</summary>
        public static IAnalysisMeshMatchControl GetControl(INominalFace face)
        {
            return FindAttached<IAnalysisMeshMatchControl>(face);
        }

        /// <summary>References of the bodies of every match control that touches a body of one of the evaluations.</summary>
        public static ICollection<IAnsysTopologyReference> GetBodiesWithMatchControl(IAnsysModelManager modelManager, ICollection<IEvaluation> evaluations)
        {
            var touched = new List<INominalBody>();
            foreach (IEvaluation evaluation in evaluations ?? new List<IEvaluation>())
            {
                AnalysisMeshBoundaryLayersControl.AddBody(touched, evaluation);
            }

            var bodies = new List<INominalBody>();
            foreach (INominalBody body in touched)
            {
                foreach (AnalysisMeshMatchControl control in ChildrenOf<AnalysisMeshMatchControl>(PartOf(body)).Where(item => !item.IsDeleted))
                {
                    List<INominalFace> faces = control.Attached<INominalFace>().ToList();
                    if (faces.Any(face => face.GetParent<INominalBody>() == body))
                    {
                        foreach (INominalFace face in faces)
                        {
                            AnalysisMeshBoundaryLayersControl.AddBody(bodies, face);
                        }
                    }
                }
            }

            return AnalysisMeshBoundaryLayersControl.BodyReferences(modelManager, bodies);
        }
    }
}
