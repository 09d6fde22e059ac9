/*
 * Builds the document, part and two box bodies that the tests mesh, and starts the plug-in on a
 * model manager over that document. It also wraps the host calls a mesh run needs. Tests fill the
 * control dictionaries and may replace Settings before calling Mesh, which passes everything to
 * UpdateMesh in one call. Elements and Nodes then read the counts back from MeshStatistics.
 */
using System.Collections.Generic;
using AnsysInterfaces.MeshModeler;
using OblaLio;
using OblaLio.AnsysModeling.ModelManager;
using OblaLio.AnsysModelingInterfaces.ComponentReferences;
using Xunit;
using Plugin = OblaLio.LorlaLin.LorlaLin;

// The host stand-in keeps some static state (the body-copied event, the main form): tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace LorlaLinTests
{
    /// <summary>
    /// What the host does around the plug-in in a test: a document with one part and two box bodies
    /// (1 x 1 x 1 and 2 x 2 x 1), the model manager, LorlaLin started on it, and the mesh calls with their controls.
    /// </summary>
    public class TestModel
    {
        public TestModel()
        {
            Document = new Document();
            Part = Document.AddPart("Part1");
            Small = Part.AddBoxBody(new[] { 0.0, 0.0, 0.0 }, new[] { 1.0, 1.0, 1.0 });
            // The large box spans x from 2 to 4, so it stands apart from the unit box, which ends
            // at x = 1.
            Large = Part.AddBoxBody(new[] { 2.0, 0.0, 0.0 }, new[] { 4.0, 2.0, 1.0 });
            ModelManager = new AnsysModelManager(Document);
            LorlaLin = new Plugin(ModelManager);
            // A uniform size of 0.25 is the default on which the tests' expected element counts
            // are based.
            Settings = AnsysMeshSettingsParameters.Uniform(0.25);
        }

        public Document Document { get; private set; }
        public Part Part { get; private set; }
        public NominalBody Small { get; private set; }
        public NominalBody Large { get; private set; }
        public AnsysModelManager ModelManager { get; private set; }
        public Plugin LorlaLin { get; set; }
        public IAnsysMeshSettingsParameters Settings { get; set; }

        /// <summary>
        /// Control parameter objects are the keys, so each control needs its own parameter
        /// instance; adding the same instance twice throws ArgumentException.
        /// </summary>
        public Dictionary<IAnsysMeshEdgeControlParameters, ICollection<IAnsysTopologyReference>> EdgeControls { get; } =
            new Dictionary<IAnsysMeshEdgeControlParameters, ICollection<IAnsysTopologyReference>>();
        public Dictionary<IAnsysMeshFaceControlParameters, ICollection<IAnsysTopologyReference>> FaceControls { get; } =
            new Dictionary<IAnsysMeshFaceControlParameters, ICollection<IAnsysTopologyReference>>();
        public Dictionary<IAnsysMeshFaceStyleControlParameters, IMapMeshingCollection> MapControls { get; } =
            new Dictionary<IAnsysMeshFaceStyleControlParameters, IMapMeshingCollection>();
        public Dictionary<IAnsysMeshBoundaryLayersControlParameters, IBoundaryLayersControlCollection> InflationControls { get; } =
            new Dictionary<IAnsysMeshBoundaryLayersControlParameters, IBoundaryLayersControlCollection>();
        public Dictionary<IAnsysMeshMatchControlParameters, IMatchControlCollection> MatchControls { get; } =
            new Dictionary<IAnsysMeshMatchControlParameters, IMatchControlCollection>();
        public Dictionary<uint, ICollection<IAnsysTopologyReference>> SuppressedTopos { get; } =
            new Dictionary<uint, ICollection<IAnsysTopologyReference>>();

        public IList<IAnsysTopologyReference> Bodies
        {
            // Returns a new list on each call, with the small body first; tests compare message
            // objects against this order.
            get { return new List<IAnsysTopologyReference> { Small.TopologyReference, Large.TopologyReference }; }
        }

        /// <summary>InitializeProgress, InitializeTopologyForMesh for each body, then UpdateMesh, as the host runs a mesh.</summary>
        public IMeshingResults Mesh(IEnumerable<IAnsysTopologyReference> bodies = null)
        {
            LorlaLin.InitializeProgress();
            // A null argument meshes both bodies. Every body is initialized before the single
            // UpdateMesh call.
            foreach (IAnsysTopologyReference body in bodies ?? Bodies)
            {
                LorlaLin.InitializeTopologyForMesh(body, true, Settings, null);
            }
            return UpdateMesh();
        }

        public IMeshingResults UpdateMesh()
        {
            // Only the global settings, the test's control dictionaries and the suppressed
            // topology are filled; the other lists and the per-body settings go in empty.
            return LorlaLin.UpdateMesh(
                new List<IAnsysTopologyReference>(), new List<IAnsysTopologyReference>(), 4.6, Settings,
                new Dictionary<IAnsysTopologyReference, IAnsysMeshSettingsParameters>(),
                new Dictionary<IAnsysTopologyReference, IAnsysMeshSettingsParameters>(),
                EdgeControls, FaceControls,
                new Dictionary<IAnsysMeshBodyControlParameters, ICollection<IAnsysTopologyReference>>(),
                MapControls, InflationControls, MatchControls, SuppressedTopos);
        }

        public int Elements(IAnsysTopologyReference topology)
        {
            int elements;
            int nodes;
            // Elements and Nodes make the same statistics call, and each keeps one of the two
            // outputs.
            LorlaLin.MeshStatistics.GetMeshStatistics(topology, out elements, out nodes);
            return elements;
        }

        public int Nodes(IAnsysTopologyReference topology)
        {
            int elements;
            int nodes;
            LorlaLin.MeshStatistics.GetMeshStatistics(topology, out elements, out nodes);
            return nodes;
        }
    }
}
