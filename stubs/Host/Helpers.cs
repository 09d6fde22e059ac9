// Stand-in for the OblaLio CAD host: small framework helpers (argument checks, disposal notification, singletons, invoke, paths, build version, options). Not the real host.
namespace OblaLio
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Threading.Tasks;

    public static class Argument
    {
        public static void IsNotNull(string name, object value)
        {
            if (value == null)
            {
                throw new ArgumentNullException(name);
            }
        }
    }

    /// <summary>
    /// An object that tells its subscribers when it is disposed.
    /// </summary>
    public interface INotifyDisposed
    {
        event EventHandler Disposed;
    }

    /// <summary>
    /// Base class with the dispose pattern; raises Disposed once.
    /// </summary>
    public abstract class Disposable : IDisposable, INotifyDisposed
    {
        private bool _isDisposed;

        public event EventHandler Disposed;

        public void Dispose()
        {
            if (_isDisposed)
            {
                return;
            }

            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            _isDisposed = true;
            EventHandler handler = Disposed;
            Disposed = null;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }
    }

    /// <summary>
    /// A plain subscriber object a caller can dispose to drop its event subscriptions.
    /// </summary>
    public class DisposableSubscriber : Disposable
    {
    }

    /// <summary>
    /// One shared instance per type, created on first use.
    /// </summary>
    public static class Singleton<T> where T : class, new()
    {
        private static readonly object _lock = new object();
        private static T _instance;

        public static T Instance
        {
            get
            {
                lock (_lock)
                {
                    if (_instance == null)
                    {
                        _instance = new T();
                    }

                    return _instance;
                }
            }
        }
    }

    /// <summary>
    /// Runs work away from the caller (the host's main-thread invoker); the caller polls the result.
    /// </summary>
    public static class InvokeHelper
    {
        public static IAsyncResult BeginInvoke(Task task)
        {
            Argument.IsNotNull("task", task);
            if (task.Status == TaskStatus.Created)
            {
                task.Start();
            }

            return task;
        }
    }

    public static class PathHelper
    {
        /// <summary>
        /// True when the path list (separated by ';' or the platform separator) holds the given directory.
        /// </summary>
        public static bool ContainsPath(string pathList, string path)
        {
            if (string.IsNullOrEmpty(pathList) || string.IsNullOrEmpty(path))
            {
                return false;
            }

            string wanted = Normalize(path);
            foreach (string entry in pathList.Split(new[] { ';', Path.PathSeparator }, StringSplitOptions.RemoveEmptyEntries))
            {
                if (string.Equals(Normalize(entry), wanted, StringComparison.OrdinalIgnoreCase))
                {
                    return true;
                }
            }

            return false;
        }

        private static string Normalize(string path)
        {
            return path.Trim().Replace('\\', '/').TrimEnd('/');
        }
    }

    /// <summary>
    /// The host's build and Ansys version. AWPRoot is the AWP_ROOT environment variable, else the program folder.
    /// </summary>
    public class BuildVersion
    {
        private static readonly BuildVersion _instance = new BuildVersion();

        public static BuildVersion Instance
        {
            get { return _instance; }
        }

        public int AnsysMajor
        {
            get { return 23; }
        }

        public int AnsysMajorRevision
        {
            get { return 1; }
        }

        public string AnsysShortVersionString
        {
            get { return AnsysMajor.ToString() + AnsysMajorRevision.ToString(); }
        }

        public string AWPRoot
        {
            get
            {
                string root = Environment.GetEnvironmentVariable("AWP_ROOT" + AnsysShortVersionString);
                if (string.IsNullOrEmpty(root))
                {
                    root = Environment.GetEnvironmentVariable("AWP_ROOT");
                }

                return string.IsNullOrEmpty(root) ? AppDomain.CurrentDomain.BaseDirectory : root;
            }
        }
    }

    /// <summary>
    /// Feature switches of the host; settable so a test can turn them on.
    /// </summary>
    public static class IncubatorOptions
    {
        public static bool AnsysMeshingTestTools { get; set; }

        public static bool AnsysAutoMeshing { get; set; }
    }

    /// <summary>
    /// Document-version behaviour: a document older than a given version keeps the old behaviour.
    /// </summary>
    public static class LegacyBehavior
    {
        static LegacyBehavior()
        {
            DocumentVersion = 2.0;
        }

        /// <summary>
        /// Version of the document being worked on.
        /// </summary>
        public static double DocumentVersion { get; set; }

        public static bool IsLegacy(double version)
        {
            return DocumentVersion < version;
        }
    }
}
