/*
 * Declares the callback signature for mesh-finished notifications.
 */
namespace OblaLio.AnsysMeshDisplay
{
    public delegate void NotifyMeshFinishedHandler(object sender, MeshGraphicsEventArgs e);
}
