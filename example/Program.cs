// The host's part: builds a small document (one part, two box bodies of different sizes), starts LorlaLin,
// meshes with global settings and prints the results, each body's mesh state and its node and element counts.
using System;
using System.Collections.Generic;
using OblaLio;
using OblaLio.AnsysModeling.ModelManager;
using AnsysInterfaces.MeshModeler;
using OblaLio.AnsysModelingInterfaces.ComponentReferences;

namespace Example
{
    public static class Program
    {
        public static void Main()
        {
            var document = new Document();
            Part part = document.AddPart("Part1");
            NominalBody small = part.AddBoxBody(new[] { 0.0, 0.0, 0.0 }, new[] { 1.0, 1.0, 1.0 });
            NominalBody large = part.AddBoxBody(new[] { 2.0, 0.0, 0.0 }, new[] { 4.0, 2.0, 1.0 });
            var modelManager = new AnsysModelManager(document);

            var lorlaLin = new OblaLio.LorlaLin.LorlaLin(modelManager);
            var settings = AnsysMeshSettingsParameters.Uniform(0.25);
            lorlaLin.InitializeProgress();
            // The same list drives both the per-body initialization and the final report, so the
            // output covers exactly these two bodies in the order they were added.
            var bodies = new List<IAnsysTopologyReference> { small.TopologyReference, large.TopologyReference };
            foreach (IAnsysTopologyReference body in bodies)
            {
                // Each body is registered one at a time with the shared global settings, after
                // InitializeProgress and before UpdateMesh.
                lorlaLin.InitializeTopologyForMesh(body, true, settings, null);
            }

            // Every list and dictionary passed here is empty, so there are no per-body setting
            // overrides or edge, face, body, face-style, boundary-layer or match controls; only
            // the global settings reach the mesher.
            IMeshingResults results = lorlaLin.UpdateMesh(
                new List<IAnsysTopologyReference>(), new List<IAnsysTopologyReference>(), 4.6, settings,
                new Dictionary<IAnsysTopologyReference, IAnsysMeshSettingsParameters>(),
                new Dictionary<IAnsysTopologyReference, IAnsysMeshSettingsParameters>(),
                new Dictionary<IAnsysMeshEdgeControlParameters, ICollection<IAnsysTopologyReference>>(),
                new Dictionary<IAnsysMeshFaceControlParameters, ICollection<IAnsysTopologyReference>>(),
                new Dictionary<IAnsysMeshBodyControlParameters, ICollection<IAnsysTopologyReference>>(),
                new Dictionary<IAnsysMeshFaceStyleControlParameters, IMapMeshingCollection>(),
                new Dictionary<IAnsysMeshBoundaryLayersControlParameters, IBoundaryLayersControlCollection>(),
                new Dictionary<IAnsysMeshMatchControlParameters, IMatchControlCollection>(),
                new Dictionary<uint, ICollection<IAnsysTopologyReference>>());

            // Results are read by index up to Count, and each entry is printed as its message type
            // followed by its text.
            for (int i = 0; i < results.Count; i++)
            {
                Console.WriteLine("{0}: {1}", results[i].MessageType, results[i].Message);
            }
            // Repair messages are a separate collection from the results above and are printed
            // after them.
            foreach (IMeshingMessage message in lorlaLin.MeshRepairMessages.Messages)
            {
                Console.WriteLine("{0}: {1}", message.MessageType, message.Message);
            }
            foreach (IAnsysTopologyReference body in bodies)
            {
                int elements;
                int nodes;
                // The out arguments come back as elements first, then nodes, while the line below
                // prints nodes before elements.
                lorlaLin.MeshStatistics.GetMeshStatistics(body, out elements, out nodes);
                // Meshed is tested before failed, so a body that reports both is shown as meshed;
                // a body that reports neither is shown as not meshed.
                Console.WriteLine("Body {0}: {1}, {2} nodes, {3} elements", body.ReferenceId,
                    lorlaLin.IsTopologyMeshed(body) ? "meshed" : lorlaLin.IsTopologyFailed(body) ? "failed" : "not meshed",
                    nodes, elements);
            }
        }
    }
}
