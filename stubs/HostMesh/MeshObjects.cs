// Stand-in for the CAD host's analysis mesh objects: the common base of mesh settings and mesh controls (children of
// a part, attached to its bodies/faces/edges/beams/vertices), their definitions and reference helpers. Not the real host.
namespace OblaLio
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// What a mesh setting or control is attached to (monikers, kept when the topology is later deleted) and its update
    /// state, which changes whenever the setting or control changes.
    /// </summary>
    public class AnalysisMeshDefinition : IEvaluationDefinition
    {
        private readonly DocObject _owner;

        public AnalysisMeshDefinition(DocObject owner)
        {
            _owner = owner;
            Bodies = new List<Moniker>();
            Faces = new List<Moniker>();
            Edges = new List<Moniker>();
            Beams = new List<Moniker>();
            Vertices = new List<Moniker>();
            DirectionTargets = new List<Moniker>();
        }

        /// <summary>The owner's update stamp.</summary>
        public ObjectId UpdateState
        {
            get { return _owner.UpdateState; }
        }

        public ICollection<Moniker> Bodies { get; private set; }

        public ICollection<Moniker> Faces { get; private set; }

        public ICollection<Moniker> Edges { get; private set; }

        public ICollection<Moniker> Beams { get; private set; }

        public ICollection<Moniker> Vertices { get; private set; }

        public ICollection<Moniker> DirectionTargets { get; private set; }

        /// <summary>Gives the owner a new update stamp.</summary>
        public void Touch()
        {
            _owner.MarkModified();
        }
    }

    /// <summary>
    /// Base of the host's mesh settings and mesh controls: a child of a part with a property bag (explicit values and
    /// default values), attachments and a definition.
    /// </summary>
    public abstract class AnalysisMeshObject : DocObject
    {
        private readonly Dictionary<string, object> _values = new Dictionary<string, object>();
        private readonly Dictionary<string, string> _defaults = new Dictionary<string, string>();
        private readonly List<IEvaluation> _attached = new List<IEvaluation>();
        private readonly AnalysisMeshDefinition _definition;

        /// <summary>Hangs the object under the part (a document object of the host).</summary>
        protected AnalysisMeshObject(IPart parent)
            : base(PartObject(parent))
        {
            _definition = new AnalysisMeshDefinition(this);
        }

        public new AnalysisMeshDefinition Definition
        {
            get { return _definition; }
        }

        /// <summary>The live (not deleted) attachments of the given kind.</summary>
        public ICollection<T> Attached<T>() where T : class, IEvaluation
        {
            return _attached.OfType<T>().Where(item => !item.IsDeleted).ToList();
        }

        /// <summary>All live attachments (bodies, faces, edges, beams, vertices, direction targets).</summary>
        public ICollection<IEvaluation> LiveReferences
        {
            get { return _attached.Where(item => !item.IsDeleted).ToList(); }
        }

        /// <summary>True when the object is attached to the evaluation (deleted ones included).</summary>
        public bool IsAttachedTo(IEvaluation evaluation)
        {
            return evaluation != null && _attached.Contains(evaluation);
        }

        protected void Attach(IEnumerable<IEvaluation> items, ICollection<Moniker> monikers)
        {
            if (items == null)
            {
                return;
            }

            foreach (IEvaluation item in items)
            {
                if (item == null || _attached.Contains(item))
                {
                    continue;
                }

                _attached.Add(item);
                monikers.Add(MonikerOf(item));
            }

            _definition.Touch();
        }

        protected void Detach(IEnumerable<IEvaluation> items, ICollection<Moniker> monikers)
        {
            if (items == null)
            {
                return;
            }

            foreach (IEvaluation item in items.ToList())
            {
                if (_attached.Remove(item))
                {
                    monikers.Remove(MonikerOf(item));
                }
            }

            _definition.Touch();
        }

        protected T Get<T>([CallerMemberName] string name = null)
        {
            object value;
            if (_values.TryGetValue(name, out value))
            {
                return (T)value;
            }

            string text;
            if (_defaults.TryGetValue(name, out text) && !string.IsNullOrEmpty(text))
            {
                return ParseDefault<T>(text);
            }

            return default(T);
        }

        /// <summary>Sets an explicit value; null clears it (the default applies again).</summary>
        protected void Set<T>(T value, [CallerMemberName] string name = null)
        {
            object old;
            bool had = _values.TryGetValue(name, out old);
            if (value == null ? !had : had && Equals(old, value))
            {
                return;
            }

            if (value == null)
            {
                _values.Remove(name);
            }
            else
            {
                _values[name] = value;
            }

            _definition.Touch();
        }

        private static T ParseDefault<T>(string text)
        {
            Type type = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);
            try
            {
                if (type == typeof(bool))
                {
                    return (T)(object)Convert.ToBoolean(text);
                }

                double number = Convert.ToDouble(text);
                return type.IsEnum
                    ? (T)Enum.ToObject(type, (int)Math.Round(number))
                    : (T)Convert.ChangeType(number, type);
            }
            catch (FormatException)
            {
                return default(T);
            }
            catch (OverflowException)
            {
                return default(T);
            }
        }

        /// <summary>The default values (name -> invariant text) the object falls back on for unset values.</summary>
        public IDictionary<string, string> GetAllDefaultValues()
        {
            return new Dictionary<string, string>(_defaults);
        }

        /// <summary>Merges default values into the object's defaults.</summary>
        public void UpdateDefaults(IDictionary<string, string> defaults)
        {
            if (defaults == null)
            {
                return;
            }

            foreach (var pair in defaults)
            {
                _defaults[pair.Key] = pair.Value;
            }

            _definition.Touch();
        }

        /// <summary>
        /// Copies the values of the given parameter interface from another object: the explicit values of another
        /// mesh object, or each readable value of any other implementation.
        /// </summary>
        protected void CopyValues(object source, Type parametersInterface)
        {
            if (source == null || ReferenceEquals(source, this))
            {
                return;
            }

            var other = source as AnalysisMeshObject;
            if (other != null)
            {
                foreach (PropertyInfo property in parametersInterface.GetProperties())
                {
                    object value;
                    if (other._values.TryGetValue(property.Name, out value))
                    {
                        _values[property.Name] = value;
                    }
                    else
                    {
                        _values.Remove(property.Name);
                    }
                }
            }
            else
            {
                foreach (PropertyInfo property in parametersInterface.GetProperties())
                {
                    object value = property.GetValue(source, null);
                    if (value == null)
                    {
                        _values.Remove(property.Name);
                    }
                    else
                    {
                        _values[property.Name] = value;
                    }
                }
            }

            _definition.Touch();
        }

        private static DocObject PartObject(IPart parent)
        {
            var part = parent as DocObject;
            if (part == null)
            {
                throw new ArgumentException("The parent must be a part of the document.", "parent");
            }

            return part;
        }

        private static Moniker MonikerOf(IEvaluation item)
        {
            var hasMoniker = item as IHasMoniker<IEvaluation>;
            return hasMoniker != null ? hasMoniker.Moniker : null;
        }

        /// <summary>The mesh objects of type T among the part's children.</summary>
        internal static IEnumerable<T> ChildrenOf<T>(IPart part) where T : class
        {
            return part == null ? Enumerable.Empty<T>() : part.GetChildren<T>();
        }

        /// <summary>The part an evaluation (body, face, edge, beam, vertex) belongs to.</summary>
        internal static IPart PartOf(IEvaluation evaluation)
        {
            return evaluation == null ? null : evaluation.GetParent<IPart>();
        }

        /// <summary>The first live mesh object of type T in the evaluation's part that is attached to it.</summary>
        internal static T FindAttached<T>(IEvaluation evaluation) where T : class
        {
            return ChildrenOf<T>(PartOf(evaluation)).FirstOrDefault(item =>
            {
                var meshObject = item as AnalysisMeshObject;
                return meshObject != null && !meshObject.IsDeleted && meshObject.IsAttachedTo(evaluation);
            });
        }
    }

    /// <summary>The references (live attachments) of a mesh control, as the plug-in's trackers read them.</summary>
    public static class AnalysisMeshControlExtensionMethods
    {
        public static ICollection<IEvaluation> GetReferences(IEvaluation meshControl)
        {
            var meshObject = meshControl as AnalysisMeshObject;
            return meshObject == null
                ? new List<IEvaluation>()
                : meshObject.LiveReferences.Where(item => !(item is IBeam)).ToList();
        }
    }

    /// <summary>The beams a beam size control refers to.</summary>
    public static class AnalysisMeshControlBeamExtensionMethods
    {
        public static ICollection<IEvaluation> GetReferences(IEvaluation meshControl)
        {
            var meshObject = meshControl as AnalysisMeshObject;
            return meshObject == null
                ? new List<IEvaluation>()
                : meshObject.LiveReferences.Where(item => item is IBeam).ToList();
        }
    }
}
