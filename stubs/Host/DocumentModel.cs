// Stand-in for the OblaLio CAD host: the document object model (evaluations, monikers, update state, occurrences, topology interfaces). Not the real host.
namespace OblaLio
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Identity and update stamp of a document object; a new stamp is taken from the document on each change.
    /// </summary>
    public struct ObjectId : IEquatable<ObjectId>
    {
        public ObjectId(long value)
        {
            Value = value;
        }

        public long Value { get; private set; }

        public bool Equals(ObjectId other)
        {
            return Value == other.Value;
        }

        public override bool Equals(object obj)
        {
            return obj is ObjectId && Equals((ObjectId)obj);
        }

        public override int GetHashCode()
        {
            return Value.GetHashCode();
        }

        public override string ToString()
        {
            return "#" + Value;
        }

        public static bool operator ==(ObjectId left, ObjectId right)
        {
            return left.Equals(right);
        }

        public static bool operator !=(ObjectId left, ObjectId right)
        {
            return !left.Equals(right);
        }
    }

    /// <summary>
    /// A persistent name of a document object (the object's id); two monikers are equal when they name the same object.
    /// </summary>
    public class Moniker : IEquatable<Moniker>
    {
        public Moniker(ObjectId id)
        {
            Id = id;
        }

        public ObjectId Id { get; private set; }

        public bool Equals(Moniker other)
        {
            return other != null && other.Id == Id;
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as Moniker);
        }

        public override int GetHashCode()
        {
            return Id.GetHashCode();
        }

        public override string ToString()
        {
            return "Moniker" + Id;
        }
    }

    public interface IHasMoniker<out T>
    {
        Moniker Moniker { get; }
    }

    public interface IDeleteStateProvider
    {
        bool IsDeleted { get; }
    }

    /// <summary>
    /// The definition behind an evaluation: what it was built from and its update stamp.
    /// </summary>
    public interface IEvaluationDefinition
    {
        ObjectId UpdateState { get; }
    }

    /// <summary>
    /// An object of the document: a part, a body, a face, a mesh control ...
    /// </summary>
    public interface IEvaluation : IDeleteStateProvider
    {
        ObjectId Id { get; }

        IEvaluation Parent { get; }

        IEvaluationDefinition Definition { get; }

        /// <summary>The nearest ancestor of type T (not this object), or null.</summary>
        T GetParent<T>() where T : class;

        /// <summary>This object when it is a T, else the nearest ancestor of type T, or null.</summary>
        T GetParentOrSelf<T>() where T : class;

        /// <summary>The live descendants of type T, in creation order.</summary>
        ICollection<T> GetChildren<T>() where T : class;

        /// <summary>The master of this occurrence (this document has no instancing: the object itself).</summary>
        IEvaluation GetMaster();
    }

    public enum DesignBodyType
    {
        Solid = 0,
        Sheet = 1,
        Wire = 2
    }

    public interface IPart : IEvaluation, IHasMoniker<IEvaluation>
    {
        /// <summary>The occurrences under this part equivalent to the given ones (identity here; other documents' and null ones are dropped).</summary>
        ICollection<IEvaluation> GetEquivalentOccurrences(IEnumerable<IEvaluation> evaluations);

        IEvaluation GetEquivalentOccurrence(IEvaluation evaluation);
    }

    public interface INominalBody : IEvaluation, IHasMoniker<IEvaluation>
    {
        new IPart Parent { get; }

        DesignBodyType Type { get; }

        ICollection<INominalFace> Faces { get; }

        ICollection<INominalEdge> Edges { get; }
    }

    public interface INominalFace : IEvaluation, IHasMoniker<IEvaluation>
    {
        new INominalBody Parent { get; }

        ICollection<INominalEdge> Edges { get; }
    }

    public interface INominalEdge : IEvaluation, IHasMoniker<IEvaluation>, OblaLio.ModelerAPI.IDesignEdge
    {
        ICollection<INominalFace> Faces { get; }

        /// <summary>The start and end vertex.</summary>
        ICollection<INominalVertex> GetEndPoints();
    }

    /// <summary>
    /// A vertex (corner) of a body.
    /// </summary>
    public interface INominalVertex : IEvaluation, IHasMoniker<IEvaluation>
    {
        OblaLio.Geometry.Point Point { get; }

        ICollection<INominalEdge> AdjacentEdges { get; }

        ICollection<INominalFace> AdjacentFaces { get; }
    }

    /// <summary>
    /// A beam (line body) of a part; meshed through its curve segment.
    /// </summary>
    public interface IBeam : IEvaluation, IHasMoniker<IEvaluation>
    {
    }

    /// <summary>
    /// Mesh state the host shows for a body, face or block mesh. Several spellings are aliases.
    /// </summary>
    public enum AnsysMeshState
    {
        NoMesh = 0,
        Unknown = 1,
        NeverMeshed = 2,
        NotUpdated = 3,
        OutOfDate = 4,
        Fresh = 5,
        Defeatured = 6,
        Failed = 7,
        Interrupt = 8,
        eNone = NoMesh,
        Meshed = Fresh
    }

    /// <summary>
    /// Occurrence helpers. The document has no instancing, so every object is its own master and the
    /// equivalent of a master in a context is the master itself when both live in the same document.
    /// </summary>
    public static class Occurrence
    {
        public static T GetMaster<T>(T evaluation) where T : class
        {
            var eval = evaluation as IEvaluation;
            if (eval == null)
            {
                return evaluation;
            }

            return eval.GetMaster() as T ?? evaluation;
        }

        public static T GetEquivalentOccurrence<T>(IEvaluation context, T master) where T : class
        {
            if (context == null || master == null)
            {
                return null;
            }

            var contextObject = context as DocObject;
            var masterObject = master as DocObject;
            if (contextObject != null && masterObject != null && contextObject.Document != masterObject.Document)
            {
                return null;
            }

            return master;
        }
    }

    /// <summary>
    /// The plain definition of a document object: holds the update stamp.
    /// </summary>
    public class EvaluationDefinition : IEvaluationDefinition
    {
        public EvaluationDefinition(ObjectId updateState)
        {
            UpdateState = updateState;
        }

        public ObjectId UpdateState { get; set; }
    }

    /// <summary>
    /// Base class of every document object (also for mesh settings and controls hung under a part): id, moniker,
    /// parent and children, delete state and update stamp. Create with a document (top-level) or a parent.
    /// </summary>
    public abstract class DocObject : IEvaluation, IHasMoniker<IEvaluation>
    {
        private readonly List<DocObject> _children = new List<DocObject>();
        private readonly EvaluationDefinition _definition;
        private bool _isDeleted;

        protected DocObject(Document document, DocObject parent)
        {
            if (document == null && parent != null)
            {
                document = parent.Document;
            }

            Argument.IsNotNull("document", document);
            Document = document;
            Id = document.NewObjectId();
            Moniker = new Moniker(Id);
            _definition = new EvaluationDefinition(Id);
            ParentObject = parent;
            if (parent != null)
            {
                parent._children.Add(this);
            }

            document.Register(this);
        }

        protected DocObject(DocObject parent)
            : this(parent == null ? null : parent.Document, parent)
        {
        }

        public Document Document { get; private set; }

        public ObjectId Id { get; private set; }

        public Moniker Moniker { get; private set; }

        public DocObject ParentObject { get; private set; }

        public IEvaluation Parent
        {
            get { return ParentObject; }
        }

        public virtual IEvaluationDefinition Definition
        {
            get { return _definition; }
        }

        /// <summary>The update stamp (a new one after each MarkModified).</summary>
        public ObjectId UpdateState
        {
            get { return _definition.UpdateState; }
        }

        /// <summary>Deleted itself or under a deleted parent.</summary>
        public bool IsDeleted
        {
            get { return _isDeleted || (ParentObject != null && ParentObject.IsDeleted); }
        }

        /// <summary>The direct children, deleted ones included.</summary>
        public IList<DocObject> Children
        {
            get { return _children; }
        }

        /// <summary>Takes a new update stamp, so trackers see the object as modified.</summary>
        public void MarkModified()
        {
            _definition.UpdateState = Document.NewObjectId();
            Document.OnObjectModified(this);
        }

        /// <summary>Marks the object (and so its descendants) deleted. It stays reachable by id.</summary>
        public virtual void Delete()
        {
            if (_isDeleted)
            {
                return;
            }

            _isDeleted = true;
            Document.OnObjectDeleted(this);
        }

        public T GetParent<T>() where T : class
        {
            for (DocObject p = ParentObject; p != null; p = p.ParentObject)
            {
                var t = p as T;
                if (t != null)
                {
                    return t;
                }
            }

            return null;
        }

        public T GetParentOrSelf<T>() where T : class
        {
            return this as T ?? GetParent<T>();
        }

        public ICollection<T> GetChildren<T>() where T : class
        {
            var result = new List<T>();
            CollectChildren(result);
            return result;
        }

        private void CollectChildren<T>(List<T> result) where T : class
        {
            foreach (DocObject child in _children)
            {
                if (child._isDeleted)
                {
                    continue;
                }

                var t = child as T;
                if (t != null && !result.Contains(t))
                {
                    result.Add(t);
                }

                child.CollectChildren(result);
            }
        }

        public IEvaluation GetMaster()
        {
            return this;
        }

        public override string ToString()
        {
            return GetType().Name + Id;
        }
    }
}
