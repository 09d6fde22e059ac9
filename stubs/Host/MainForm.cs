// Stand-in for the OblaLio CAD host: the application and its main form (records mesh-graphics update calls). Not the real host.
namespace OblaLio
{
    using System.Collections.Generic;
    using System.Linq;

    public interface IMainForm
    {
        void UpdateMeshingGraphics(object sender, ICollection<IEvaluation> evaluations);
    }

    /// <summary>
    /// One recorded UpdateMeshingGraphics call.
    /// </summary>
    public class MeshingGraphicsUpdate
    {
        public MeshingGraphicsUpdate(object sender, IList<IEvaluation> evaluations)
        {
            Evaluations = evaluations;
        }

        public IList<IEvaluation> Evaluations { get; private set; }
    }

    /// <summary>
    /// The main form: keeps every mesh-graphics update it was asked for, so a caller can see it happened.
    /// </summary>
    public class MainForm : IMainForm
    {
        private readonly List<MeshingGraphicsUpdate> _updates = new List<MeshingGraphicsUpdate>();

        public IList<MeshingGraphicsUpdate> MeshingGraphicsUpdates
        {
            get { return _updates; }
        }

        public int UpdateMeshingGraphicsCount
        {
            get { return _updates.Count; }
        }

        public void UpdateMeshingGraphics(object sender, ICollection<IEvaluation> evaluations)
        {
            _updates.Add(new MeshingGraphicsUpdate(sender, evaluations == null ? new List<IEvaluation>() : evaluations.ToList()));
        }

        public void ClearMeshingGraphicsUpdates()
        {
            _updates.Clear();
        }
    }

    /// <summary>
    /// The running application: gives access to its main form.
    /// </summary>
    public class ApplicationHelper
    {
        private static readonly ApplicationHelper _instance = new ApplicationHelper();

        public ApplicationHelper()
        {
            MainForm = new MainForm();
        }

        public static ApplicationHelper Instance
        {
            get { return _instance; }
        }

        /// <summary>The concrete main form (for reading what was recorded).</summary>
        public MainForm MainForm { get; set; }

        public IMainForm IMainForm
        {
            get { return MainForm; }
        }
    }
}
