namespace OblaLio.AnsysMeshDisplay
{
    using System;

    /// <summary>
    /// Signature of UpdateMeshGraphics; the sender is the part mesh object.
    /// </summary>
    public delegate void OnUpdateMeshGraphicsHandler(object sender, MeshGraphicsEventArgs e);

    /// <summary>
    /// Names the part whose mesh graphics need an update.
    /// </summary>
    public class MeshGraphicsEventArgs : EventArgs
    {
        public uint PartId { get; set; }
    }
}
