namespace LorlaLin
{
    using Ansys.Common.Interop.AnsMeshingDriver;

    /// <summary>
    /// The meshing progress handed to the meshing driver: holds the progress data that receives the driver's
    /// progress lines and the flag that interrupts meshing.
    /// </summary>
    public class MeshingProgress : IMeshingProgress
    {
        /// <summary>
        /// Volatile so an interrupt set on one thread is seen by the meshing thread that polls
        /// IsMeshingInterrupted; nothing here clears it again.
        /// </summary>
        private volatile bool _interrupted;

        public MeshingProgress()
        {
            MeshingProgressProvider = new MeshingProgressData();
        }

        public IMeshingProgressData MeshingProgressProvider { get; set; }

        public void SetMeshingInterrupt()
        {
            _interrupted = true;
        }

        public bool IsMeshingInterrupted()
        {
            return _interrupted;
        }
    }
}
