// Stand-in for the Ansys meshing engine (COM interop): meshing progress interfaces. Not the real engine.
namespace Ansys.Common.Interop.AnsMeshingDriver
{
    /// <summary>
    /// The progress object handed to the driver: the receiver of progress lines and the interrupt flag.
    /// </summary>
    public interface IMeshingProgress
    {
        IMeshingProgressData MeshingProgressProvider { get; }

        bool IsMeshingInterrupted();

        void SetMeshingInterrupt();
    }

    /// <summary>
    /// Receives the driver's progress lines ("ID_MeshPart: part ID_Status: step (i/n)").
    /// </summary>
    public interface IMeshingProgressData
    {
        void UpdateProgressForPart(uint partId, uint topoRefId, string message);

        void UpdateOverallProgres(int percentDone, string message);
    }

    /// <summary>
    /// Progress display streams: one per part being meshed, released when the part is done.
    /// </summary>
    public interface IMeshProgressDisplayProvider
    {
        int GetTaskIdForPart(uint partId);

        int ClearPartProgressData(uint partId);
    }
}
