// Stand-in for the OblaLio CAD host: the Ansys model manager (document, root assembly, DS part manager filled from the document) and its query helper. Not the real host.
namespace OblaLio.AnsysModelingInterfaces.ComponentReferences
{
    public interface IAnsysAssemblyReference
    {
        uint Id { get; }
    }

    public class AnsysAssemblyReference : IAnsysAssemblyReference
    {
        public AnsysAssemblyReference(uint id)
        {
            Id = id;
        }

        public uint Id { get; private set; }
    }
}

namespace OblaLio.AnsysModelingInterfaces
{
    using System.Collections.Generic;

    using Ansys.Common.Interop.DSPartMgr;
    using OblaLio.AnsysModelingInterfaces.ComponentReferences;

    /// <summary>
    /// Maps ids, references, monikers and evaluations of the document onto each other.
    /// </summary>
    public interface IAnsysModelQueryHelper
    {
        IAnsysTopologyReference GetTopologyReferenceById(uint referenceId);

        IAnsysPartReference GetPartReferenceById(uint partId);

        IAnsysPartReference GetParentPartReference(IAnsysTopologyReference topologyReference);

        IEnumerable<IAnsysTopologyReference> GetBodyReferencesByPartId(uint partId);

        IEvaluation GetEvaluationFromTopologyReference(IAnsysTopologyReference topologyReference);

        IEvaluation GetEvaluationFromReferenceId(uint referenceId);

        IEnumerable<IEvaluation> GetEvaluationFromPartReference(IAnsysPartReference partReference);

        IAnsysTopologyReference GetTopologyReferenceFromEvaluation(IEvaluation evaluation);

        IAnsysTopologyReference GetTopologyReferenceFromMoniker(Moniker moniker);

        IAnsysTopologyReference GetTopologyReferenceFromTopologyLabel(IAnsysTopologyLabel label);

        ICollection<IAnsysTopologyReference> GetTopologyReferencesFromMasterEvaluation(IEvaluation master);

        uint GetTopoIdFromTopologyReference(IAnsysTopologyReference topologyReference);

        bool IsTopologyReferenceAlive(IAnsysTopologyReference topologyReference);

        IDictionary<string, IList<IAnsysTopologyReference>> GetAllNamedSelectionAttributes();
    }

    public interface IAnsysModelManager
    {
        Document Document { get; }

        IAnsysAssemblyReference RootAssembly { get; }

        IPmPartMgr PartManager { get; }

        IAnsysModelQueryHelper QueryHelper { get; }
    }
}

namespace OblaLio.AnsysModeling.ModelManager
{
    using System;
    using System.Linq;

    using Ansys.Common.Interop.DSPartMgr;
    using OblaLio.AnsysModeling.ModelManager.QueryAlgorithm;
    using OblaLio.AnsysModelingInterfaces;
    using OblaLio.AnsysModelingInterfaces.ComponentReferences;

    /// <summary>
    /// The model manager over a document. It fills a DS part manager (the engine's PmPartMgr) with the root assembly,
    /// the parts and their live box bodies, and keeps it in step when bodies are added, deleted or restored.
    /// </summary>
    public class AnsysModelManager : IAnsysModelManager
    {
        private readonly PmPartMgr _partManager = new PmPartMgr();
        private readonly AnsysModelQueryHelper _queryHelper;
        private readonly System.Collections.Generic.HashSet<uint> _bodiesInPartManager = new System.Collections.Generic.HashSet<uint>();

        public AnsysModelManager(Document document)
        {
            Argument.IsNotNull("document", document);
            Document = document;
            RootAssembly = new AnsysAssemblyReference(document.RootAssemblyId);
            _queryHelper = new AnsysModelQueryHelper(document);
            _partManager.AddAssembly(document.RootAssemblyId);
            foreach (Part part in document.Parts)
            {
                AddPart(part);
            }

            document.PartAdded += OnPartAdded;
            document.BodyAdded += OnBodyAdded;
            document.BodyRemoved += OnBodyRemoved;
        }

        public Document Document { get; private set; }

        public IAnsysAssemblyReference RootAssembly { get; private set; }

        public IPmPartMgr PartManager
        {
            get { return _partManager; }
        }

        public IAnsysModelQueryHelper QueryHelper
        {
            get { return _queryHelper; }
        }

        private void AddPart(Part part)
        {
            _partManager.AddPart(Document.RootAssemblyId, part.ReferenceId, part.Name);
            foreach (NominalBody body in part.Bodies)
            {
                AddBody(body);
            }
        }

        private void AddBody(NominalBody body)
        {
            if (_bodiesInPartManager.Contains(body.ReferenceId))
            {
                return;
            }

            PmPart pmPart = FindPmPart(body.Part.ReferenceId);
            if (pmPart == null)
            {
                pmPart = _partManager.AddPart(Document.RootAssemblyId, body.Part.ReferenceId, body.Part.Name);
            }

            pmPart.AddBoxBody(body.ReferenceId, body.FaceReferenceIds, body.EdgeReferenceIds, body.VertexReferenceIds,
                              (double[])body.Min.Clone(), (double[])body.Max.Clone(), body.IsSolid);
            _bodiesInPartManager.Add(body.ReferenceId);
        }

        private PmPart FindPmPart(uint partId)
        {
            IPmPartColl parts = _partManager.get_AssemblyById(Document.RootAssemblyId).get_Parts(1);
            for (uint i = 1; i <= parts.Count; i++)
            {
                IPmPart part = parts[i];
                if (part.Id == partId)
                {
                    return part as PmPart;
                }
            }

            return null;
        }

        private void OnPartAdded(object sender, DocumentEventArgs e)
        {
            var part = e.Object as Part;
            if (part != null && FindPmPart(part.ReferenceId) == null)
            {
                AddPart(part);
            }
        }

        private void OnBodyAdded(object sender, DocumentEventArgs e)
        {
            var body = e.Object as NominalBody;
            if (body != null)
            {
                AddBody(body);
            }
        }

        private void OnBodyRemoved(object sender, DocumentEventArgs e)
        {
            var body = e.Object as NominalBody;
            if (body == null || !_bodiesInPartManager.Contains(body.ReferenceId))
            {
                return;
            }

            PmPart pmPart = FindPmPart(body.Part.ReferenceId);
            if (pmPart != null)
            {
                pmPart.RemoveBody(body.ReferenceId);
            }

            _bodiesInPartManager.Remove(body.ReferenceId);
        }
    }
}

namespace OblaLio.AnsysModeling.ModelManager.QueryAlgorithm
{
    using System.Collections.Generic;
    using System.Linq;

    using OblaLio.AnsysModelingInterfaces;
    using OblaLio.AnsysModelingInterfaces.ComponentReferences;

    /// <summary>
    /// Query helper over the document. Reference ids are the ones the document handed out; the engine's BRep topology
    /// id of a reference is taken to be the reference id itself (the engine contract allows that).
    /// </summary>
    public class AnsysModelQueryHelper : IAnsysModelQueryHelper
    {
        private readonly Document _document;

        public AnsysModelQueryHelper(Document document)
        {
            Argument.IsNotNull("document", document);
            _document = document;
        }

        public IAnsysTopologyReference GetTopologyReferenceById(uint referenceId)
        {
            var topo = _document.GetObjectByReferenceId(referenceId) as ITopologyObject;
            return topo == null ? null : topo.TopologyReference;
        }

        public IAnsysPartReference GetPartReferenceById(uint partId)
        {
            Part part = _document.GetPart(partId);
            return part == null ? null : part.PartReference;
        }

        public IAnsysPartReference GetParentPartReference(IAnsysTopologyReference topologyReference)
        {
            return topologyReference == null ? null : GetPartReferenceById(topologyReference.PartId);
        }

        public IEnumerable<IAnsysTopologyReference> GetBodyReferencesByPartId(uint partId)
        {
            Part part = _document.GetPart(partId);
            if (part == null)
            {
                return new List<IAnsysTopologyReference>();
            }

            return part.Bodies.Select(b => b.TopologyReference).ToList();
        }

        public IEvaluation GetEvaluationFromTopologyReference(IAnsysTopologyReference topologyReference)
        {
            return topologyReference == null ? null : GetEvaluationFromReferenceId(topologyReference.ReferenceId);
        }

        public IEvaluation GetEvaluationFromReferenceId(uint referenceId)
        {
            DocObject obj = _document.GetObjectByReferenceId(referenceId);
            return obj is Part ? null : obj;
        }

        public IEnumerable<IEvaluation> GetEvaluationFromPartReference(IAnsysPartReference partReference)
        {
            Part part = partReference == null ? null : _document.GetPart(partReference.Id);
            if (part == null)
            {
                return new List<IEvaluation>();
            }

            return part.Bodies.Cast<IEvaluation>().ToList();
        }

        public IAnsysTopologyReference GetTopologyReferenceFromEvaluation(IEvaluation evaluation)
        {
            var topo = evaluation as ITopologyObject;
            return topo == null ? null : topo.TopologyReference;
        }

        public IAnsysTopologyReference GetTopologyReferenceFromMoniker(Moniker moniker)
        {
            return GetTopologyReferenceFromEvaluation(_document.GetObject(moniker));
        }

        public IAnsysTopologyReference GetTopologyReferenceFromTopologyLabel(IAnsysTopologyLabel label)
        {
            if (label == null)
            {
                return null;
            }

            IAnsysTopologyReference reference = GetTopologyReferenceById(label.ReferenceId);
            return reference != null && reference.PartId == label.PartId ? reference : null;
        }

        public ICollection<IAnsysTopologyReference> GetTopologyReferencesFromMasterEvaluation(IEvaluation master)
        {
            var result = new List<IAnsysTopologyReference>();
            IAnsysTopologyReference reference = GetTopologyReferenceFromEvaluation(master == null ? null : master.GetMaster());
            if (reference != null)
            {
                result.Add(reference);
            }

            return result;
        }

        public uint GetTopoIdFromTopologyReference(IAnsysTopologyReference topologyReference)
        {
            return topologyReference == null ? 0u : topologyReference.ReferenceId;
        }

        public bool IsTopologyReferenceAlive(IAnsysTopologyReference topologyReference)
        {
            if (topologyReference == null)
            {
                return false;
            }

            DocObject obj = _document.GetObjectByReferenceId(topologyReference.ReferenceId);
            return obj != null && !obj.IsDeleted;
        }

        /// <summary>Each named selection of the document with the references of its live members.</summary>
        public IDictionary<string, IList<IAnsysTopologyReference>> GetAllNamedSelectionAttributes()
        {
            var result = new Dictionary<string, IList<IAnsysTopologyReference>>();
            foreach (KeyValuePair<string, IList<IEvaluation>> selection in _document.NamedSelections)
            {
                var references = new List<IAnsysTopologyReference>();
                foreach (IEvaluation member in selection.Value)
                {
                    if (member == null || member.IsDeleted)
                    {
                        continue;
                    }

                    IAnsysTopologyReference reference = GetTopologyReferenceFromEvaluation(member);
                    if (reference != null && !references.Contains(reference))
                    {
                        references.Add(reference);
                    }
                }

                result.Add(selection.Key, references);
            }

            return result;
        }
    }
}
