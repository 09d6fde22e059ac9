namespace LorlaLin
{
    using Ansys.Common.Interop.AnsStdObjects;
    using Ansys.Common.Interop.DSPartMgr;
    using OblaLio.AnsysModelingInterfaces;

    /// <summary>
    /// Options class for defining how the 
    /// <see cref="LorlaLinWriter"/> exports the MSH files.
    /// </summary>
    public class MSHOptions
    {
        /// <summary>
        /// Constructor setting reasonable default values for options.
        /// </summary>
        public MSHOptions()
        {
            // PhysicsPreference is an int, so it can hold values beyond the two choices its
            // summary names. Only 0 is set here.
            PhysicsPreference = 0;
            UseAscii = false;
            ProcessContactRegions = false;
            DeriveZoneTypeFromName = true;
            // Duplicate filtering of nodes and faces stays on unless a caller turns it off.
            FilterDuplicates = true;
            // False selects the Point and Beam element form for node-based BC regions, as the
            // summary on CreateCellBasedFile describes.
            CreateCellBasedFile = false;
        }

        /// <summary>
        /// Gets or sets whether or not the physics to export is DShell or Non-DShell.
        /// </summary>
        public int PhysicsPreference { get; set; }

        /// <summary>
        /// Gets or sets a flag indicating whether or not the 
        /// file is to be exported in ASCII or binary format.
        /// </summary>
        public bool UseAscii { get; set; }

        /// <summary>
        /// Gets or sets a flag indicating whether or not contacts should be processed.
        /// </summary>
        public bool ProcessContactRegions { get; set; }

        /// <summary>
        /// Gets or sets a flag indicating that the ZoneType of the Facet or Cell
        ///  should be derived from the name, should the internal data type not match.
        /// </summary> 
        public bool DeriveZoneTypeFromName { get; set; }

        /// <summary>
        /// Gets or sets a flag indicating that Nodes and Faces are to be filtered to remove duplicates.
        /// </summary>
        public bool FilterDuplicates { get; set; }

        /// <summary>
        /// Gets or sets a flag indicating if the elements written to the Node based BC region should
        /// be Point element(s) for Nodes and Beam element(s) for Faces/Edges. (Legacy Unstructured).
        /// OR 
        /// Dummy cell of zone type 9 (Cell Based).
        /// </summary>
        public bool CreateCellBasedFile { get; set; }

        /// <summary>
        /// Unlike the flags above, these three references get no default in the constructor and
        /// stay null until assigned.
        /// </summary>
        public IAssemblyMesh AssemblyMesh { get; set; }

        public IPmPartMgr PartManager { get; set; }
        public IAnsysModelManager ModelManager { get; set; }
    }
}
