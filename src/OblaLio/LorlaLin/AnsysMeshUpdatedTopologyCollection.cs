/*
 * Groups topology references into five kinds (bodies, faces, edges, vertices and beams) and
 * reports whether any kind holds an entry.
 */
namespace OblaLio.LorlaLin
{
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using AnsysInterfaces.MeshModeler;
    using AnsysModelingInterfaces.ComponentReferences;

    public class AnsysMeshUpdatedTopologyCollection : IAnsysMeshUpdatedTopologyCollection
    {
        /// <summary>
        /// Each collection starts empty and its setter is private, so callers can fill or clear
        /// these instances but cannot replace them.
        /// </summary>
        public AnsysMeshUpdatedTopologyCollection()
        {
            Bodies = new Collection<IAnsysTopologyReference>();
            Faces = new Collection<IAnsysTopologyReference>();
            Edges = new Collection<IAnsysTopologyReference>();
            Vertices = new Collection<IAnsysTopologyReference>();
            Beams = new Collection<IAnsysTopologyReference>();
        }

        public ICollection<IAnsysTopologyReference> Bodies { get; private set; }
        public ICollection<IAnsysTopologyReference> Faces { get; private set; }
        public ICollection<IAnsysTopologyReference> Edges { get; private set; }
        public ICollection<IAnsysTopologyReference> Vertices { get; private set; }
        public ICollection<IAnsysTopologyReference> Beams { get; private set; }

        /// <summary>
        /// True when at least one of the five collections has an entry. For example, one face and
        /// nothing else gives true, and all five empty gives false.
        /// </summary>
        public bool IsValid =>
            Bodies.Any() || Faces.Any() || Edges.Any() || Vertices.Any() || Beams.Any();
    }
}
