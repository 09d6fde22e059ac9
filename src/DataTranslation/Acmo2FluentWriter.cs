/*
 * Wraps a native data translator that writes an assembly mesh and its named selections to a file
 * through P/Invoke. The constructor prepends a directory under the build's AWPRoot to the process
 * PATH once, then creates the translator handle, which the finalizer deletes. Write turns the
 * options' assembly mesh and part manager into COM IUnknown pointers and builds a named-selection
 * descriptor from the options' dictionary. It then runs the translation and, in a finally block,
 * deletes the descriptor and releases both pointers. Acmo2FluentOptions carries the flags and
 * inputs, with defaults set in its constructor.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;

namespace LorlaLin.DataTranslation
{
    public class Acmo2FluentWriter
    {
        /// <summary>
        /// Native handle owned by this instance: created in the constructor, deleted in the
        /// finalizer, and handed out raw by AsIntPtr.
        /// </summary>
        readonly IntPtr _dataTranslator;
        /// <summary>
        /// Static, so the PATH prefix is added by the first instance only and later instances skip
        /// it.
        /// </summary>
        static bool _pathInitialized;

        /// <summary>
        /// Each import uses Cdecl and returns an int status; only the Acmo2Fluent2 status is read,
        /// in Write.
        /// </summary>
        [DllImport("Ansys.Meshing.FieldMesherCOM.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern int Ansys_Meshing_FMComponent_CreateDataTranslator(out IntPtr dt);

        [DllImport("Ansys.Meshing.FieldMesherCOM.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern int Ansys_Meshing_FMComponent_DeleteDataTranslator(IntPtr dt);

        /// <summary>
        /// The boolean options cross as ints 1 or 0, and the file name is marshalled as a BSTR.
        /// </summary>
        [DllImport("Ansys.Meshing.FieldMesherCOM.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern int Ansys_Meshing_FMComponent_Acmo2Fluent2(IntPtr dt, IntPtr pAsmMesh, IntPtr pPartMgr,
                                                                [MarshalAs(UnmanagedType.BStr)] string fileName, IntPtr nsd,
                                                                int iPhysicsPreference, int iUseAscii, int iProcessContactRegions,
                                                                int iDeriveZoneTypeFromName, int iFilterDuplicates, int iCreateCellBasedFile);

        [DllImport("Ansys.Meshing.FieldMesherCOM.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern int Ansys_Meshing_FMComponent_CreateNamedSelectionDescriptor(out IntPtr nsd);

        [DllImport("Ansys.Meshing.FieldMesherCOM.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern int Ansys_Meshing_FMComponent_DeleteNamedSelectionDescriptor(IntPtr nsd);

        [DllImport("Ansys.Meshing.FieldMesherCOM.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern int Ansys_Meshing_FMComponent_AddNamedSelection(IntPtr nsd, int nEntities, IntPtr nsIds, [MarshalAs(UnmanagedType.BStr)] string nsName);

        public Acmo2FluentWriter()
        {
            if (!_pathInitialized)
            {
                // ACMO.Dynamic.dll depends on FLUENT acmo.dll but not finding it. We need to adjust the path first
                var dll = Path.Combine(OblaLio.BuildVersion.Instance.AWPRoot, "aisol", "bin", "winx64");
                // Reads and writes only the process-level PATH, so the change affects this process
                // and not the user or machine environment.
                var path = Environment.GetEnvironmentVariable("PATH", EnvironmentVariableTarget.Process);
                // The new directory goes in front so it is searched before the existing entries
                // when dependent native libraries are loaded later.
                Environment.SetEnvironmentVariable("PATH", dll + Path.PathSeparator + path, EnvironmentVariableTarget.Process);
                _pathInitialized = true;
            }

            // create translator
            _dataTranslator = IntPtr.Zero;
            // The finalizer deletes this handle only if it is non-zero afterwards.
            Ansys_Meshing_FMComponent_CreateDataTranslator(out _dataTranslator);
        }

        /// <summary>
        /// Runs at garbage collection, since there is no Dispose; until then the native translator
        /// stays alive.
        /// </summary>
        ~Acmo2FluentWriter()
        {
            // delete translator
            if (_dataTranslator != IntPtr.Zero)
            {
                Ansys_Meshing_FMComponent_DeleteDataTranslator(_dataTranslator);
            }
        }

        /// <summary>
        /// Returns true only for a native status of 0; errorCode carries the raw status, so a
        /// status of 3 gives false with errorCode 3.
        /// </summary>
        public bool Write(string fileName, Acmo2FluentOptions options, out int errorCode)
        {
            // Each GetIUnknownForObject adds a COM reference, balanced by the Release calls in the
            // finally block.
            var asmMeshPtr = Marshal.GetIUnknownForObject(options.AssemblyMesh);
            var partMgrPtr = Marshal.GetIUnknownForObject(options.PartManager);
            var nsd = IntPtr.Zero;

            try
            {
                // create Named Selection Descriptor
                nsd = CreateNamedSelectionDescriptor(options.NamedSelectionDescriptors);

                // The translator handle, both COM pointers and the descriptor are passed in a
                // single call, followed by the five flags in signature order.
                errorCode = Ansys_Meshing_FMComponent_Acmo2Fluent2(_dataTranslator, asmMeshPtr, partMgrPtr, fileName, nsd,
                                                            options.PhysicsPreference,
                                                            options.UseAscii ? 1 : 0,
                                                            options.ProcessContactRegions ? 1 : 0,
                                                            options.DeriveZoneTypeFromName ? 1 : 0,
                                                            options.FilterDuplicates ? 1 : 0,
                                                            options.CreateCellBasedFile ? 1 : 0);
            }
            finally
            {
                // nsd stays zero if CreateNamedSelectionDescriptor throws, so deletion is skipped
                // in that case.
                if (nsd != IntPtr.Zero)
                {
                    Ansys_Meshing_FMComponent_DeleteNamedSelectionDescriptor(nsd);
                }

                Marshal.Release(asmMeshPtr);
                Marshal.Release(partMgrPtr);
            }

            // If the native call or descriptor creation throws, the finally block still runs and
            // the exception propagates instead of reaching this return.
            return errorCode == 0;
        }

        /// <summary>
        /// Ownership stays with this object; the handle becomes invalid once the finalizer runs, so
        /// callers must keep the writer reachable while they use it.
        /// </summary>
        public IntPtr AsIntPtr()
        {
            return _dataTranslator;
        }

        /// <summary>
        /// Makes one AddNamedSelection call per dictionary entry; an empty dictionary yields a
        /// descriptor with no selections, and a null dictionary throws in the foreach.
        /// </summary>
        IntPtr CreateNamedSelectionDescriptor(Dictionary<string, List<long>> namedSelectionDescriptors)
        {
            // create named selection desciptor
            IntPtr nsd = IntPtr.Zero;
            Ansys_Meshing_FMComponent_CreateNamedSelectionDescriptor(out nsd);

            // add entities
            foreach (var selection in namedSelectionDescriptors)
            {
                var name = selection.Key;
                var entityIds = selection.Value;

                // Allocate unmanaged memory and copy array
                var unmanagedPointer = Marshal.AllocCoTaskMem(sizeof(long) * entityIds.Count);
                // The buffer above holds 8 bytes per id, so 3 ids take 24 bytes; ToArray snapshots
                // the list before the bytes are copied into the buffer.
                Marshal.Copy(entityIds.ToArray(), 0, unmanagedPointer, entityIds.Count);

                // The dictionary key becomes the selection name and the list's count the number of
                // ids.
                Ansys_Meshing_FMComponent_AddNamedSelection(nsd, entityIds.Count, unmanagedPointer, name);
            }

            return nsd;
        }
    }

    // This class holds options to create a Fluent Mesh
    public class Acmo2FluentOptions
    {
        /// <summary>
        /// Defaults apply until a caller overrides the properties before passing the options to
        /// Write.
        /// </summary>
        public Acmo2FluentOptions()
        {
            // default options
            PhysicsPreference = 0;
            UseAscii = false;
            ProcessContactRegions = false;
            // Zone types from names and duplicate filtering are on by default; ASCII output,
            // contact regions and cell-based files are off.
            DeriveZoneTypeFromName = true;
            FilterDuplicates = true;
            CreateCellBasedFile = false;
            // Starting with an empty dictionary lets Write run without any named selections being
            // added.
            NamedSelectionDescriptors = new Dictionary<string, List<long>>();
        }

        /// <summary>
        /// Passed to the native call unchanged.
        /// </summary>
        public int PhysicsPreference { get; set; }
        public bool UseAscii { get; set; }
        public bool ProcessContactRegions { get; set; }
        public bool DeriveZoneTypeFromName { get; set; }
        public bool FilterDuplicates { get; set; }
        public bool CreateCellBasedFile { get; set; }

        public Dictionary<string, List<long>> NamedSelectionDescriptors { get; set; }

        // ACMO Assembly Mesh
        public Ansys.Common.Interop.AnsStdObjects.IAssemblyMesh AssemblyMesh { get; set; }

        // DS Part manager
        public Ansys.Common.Interop.DSPartMgr.IPmPartMgr PartManager { get; set; }
    }
}
