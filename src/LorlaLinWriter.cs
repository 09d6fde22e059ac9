namespace LorlaLin
{
    using Ansys.Common.Interop.AnsCoreObjects;
    using Ansys.Common.Interop.AnsMeshingDriver;
    using Ansys.Common.Interop.AnsStdObjects;
    using Ansys.Common.Interop.DSPartMgr;
    using Ansys.Common.Interop.DSPartMgrTypes;
    using Ansys.Common.Interop.AnsysBRep;
    using Ansys.Common.Interop.HydraMesh;
    using Ionic.Zip;
    using OblaLio.AnsysModelingInterfaces;
    using OblaLio.AnsysModelingInterfaces.ComponentReferences;
    using OblaLio.Collections;
    using System;
    using System.Collections.Generic;
    using System.IO;

    using DataTranslation;

    /// <summary>
    /// Collection of methods to write Ansys Meshing Model (AMM) files for use within Ansys Workbench from within SCDM.
    /// </summary>
    public static class LorlaLinWriter
    {
        /// <summary>
        /// A method to write an AMM file using the Ansys Common API.
        /// </summary>
        /// <param name="path">The full path to the AMM you would like to create.</param>
        /// <param name="options">Config options for the export of the AMM file.</param>
        /// <returns>True if the file was written successfully, false otherwise.</returns>
        public static bool WriteAMM(string path, AMMOptions options)
        {
            string tempDir = null;

            // If the user has specified a temp directory in the AMM options then we will
            // use this directory to cache the files that we're going to write into the zip
            if (!string.IsNullOrEmpty(options.TempDir) && Directory.Exists(options.TempDir))
            {
                tempDir = options.TempDir;
            }
            else
            {
                // No valid user specified temp directory, we will get a temp path for the
                // files that we're going to write into the zip from the system
                tempDir = Path.GetTempPath();
            }

            // If no folder was found, false is returned before anything is created.
            if (string.IsNullOrEmpty(tempDir))
            {
                return false;
            }

            // a folder of this export's own, so that no stale or concurrent file is packed
            tempDir = Path.Combine(tempDir, Path.GetRandomFileName());
            Directory.CreateDirectory(tempDir);

            var acmoHeaderFile = Path.Combine(tempDir, "mesh.acmo");
            var pmdbFile = Path.Combine(tempDir, "geometry.pmdb");
            var statsFile = Path.Combine(tempDir, "mesh.mshst");


            WritePartManagerData(pmdbFile, options.PartManager, options.AssemblyId, options.PartIdsForEngineeringTopology, options.UniqueGuid, options.TempDir);
            var pmdbSuccess = File.Exists(pmdbFile);
            if (!pmdbSuccess)
            {
                // A missing PMDB is traced only when no engineering-topology part ids were given.
                // With such ids the file is left out on purpose when every part is excluded.
                if (((options.PartIdsForEngineeringTopology == null) || (CollectionHelper.IsEmpty(options.PartIdsForEngineeringTopology))))
                {
                    System.Diagnostics.Trace.WriteLine(
                        "Modeler Mesh Writer did not write the temporary PMDB file.");
                }
            }

            // The ACMO is written when the PMDB exists and no parts come from engineering
            // topology, or when the region mesh has volume or face elements.
            if ((pmdbSuccess                                    && 
                    (options.PartIdsForEngineeringTopology == null || 
                        CollectionHelper.IsEmpty(options.PartIdsForEngineeringTopology)    )) 
                    || (options.RegionMesh != null            && 
                        (options.RegionMesh.NumElements() > 0 || 
                                options.RegionMesh.NumFaceElem() > 0)))
            {
                WriteAssemblyMeshData(acmoHeaderFile, options.RegionMesh);
            }



            var acmoHeaderSuccess = File.Exists(acmoHeaderFile);
            if (!acmoHeaderSuccess)
            {
                System.Diagnostics.Trace.WriteLine(
                    "Modeler Mesh Writer did not write the temporary ACMO file.");
            }

            // The mesh state file is written only alongside an ACMO, so a state is never packed
            // without its mesh.
            if (acmoHeaderSuccess)
            {
                WriteMeshStateEngine(statsFile, options.MeshingStateEngine);
            }

            var stateSuccess = File.Exists(statsFile);
            if (!stateSuccess)
            {
                System.Diagnostics.Trace.WriteLine(
                    "Modeler Mesh Writer did not write the temporary Meshing State Engine file.");
            }

            // The UNS file is packed from where it lies and, unlike the temporary files, is not
            // deleted afterwards.
            var unsContentsSuccess = File.Exists(options.UNSMeshFileForEngineeringTopology);

            try
            {
                using (var zipFile = new ZipFile())
                {
                    // Zip64 is used only when sizes or entry counts need it, so small archives
                    // keep the plain format.
                    zipFile.UseZip64WhenSaving = Zip64Option.AsNecessary;

                    if (acmoHeaderSuccess)
                    {
                        // An empty directory in the archive puts each file at the archive root.
                        zipFile.AddFile(acmoHeaderFile, "");
                    }

                    if (pmdbSuccess)
                    {
                        zipFile.AddFile(pmdbFile, "");
                    }

                    if (stateSuccess)
                    {
                        zipFile.AddFile(statsFile, "");
                    }

                    if (unsContentsSuccess)
                    {
                        zipFile.AddFile(options.UNSMeshFileForEngineeringTopology, "");
                    }

                    zipFile.Save(path);
                }
            }
            finally
            {
                // cleanup our cache folder
                if (acmoHeaderSuccess)
                {
                    File.Delete(acmoHeaderFile);
                }
                if (pmdbSuccess)
                {
                    File.Delete(pmdbFile);
                }
                if (stateSuccess)
                {
                    File.Delete(statsFile);
                }
                // The recursive delete also removes anything else left in the folder, and it runs
                // even when Save throws.
                Directory.Delete(tempDir, true);
            }

            return true;
        }

        /// <summary>
        /// A method to write an MSH file using the Fluent Mesh API.
        /// </summary>
        /// <param name="path">The full path to the file to create.</param>
        /// <param name="options">Additional options used to configure what data is exported into the MSH file.</param>
        /// <returns><c>true</c> if the operation was successful, otherwise <c>false</c>.</returns>
        public static bool WriteMSH(string path, MSHOptions options)
        {
            var fluentOpts = CreateOptions(options);

            IAnsysModelQueryHelper qHlpr = options.ModelManager.QueryHelper;
            var namedSelections = qHlpr.GetAllNamedSelectionAttributes();

            // Reference ids are collected per named-selection name, and a name seen again appends
            // to the same list.
            foreach (KeyValuePair<string, IList<IAnsysTopologyReference>> keyValuePair in namedSelections)
            {
                String name = keyValuePair.Key;
                foreach (IAnsysTopologyReference topo in keyValuePair.Value)
                {
                    List<long> topoIds;
                    if (!fluentOpts.NamedSelectionDescriptors.TryGetValue(name, out topoIds))
                    {
                        topoIds = new List<long>();
                        fluentOpts.NamedSelectionDescriptors.Add(name, topoIds);
                    }
                    topoIds.Add(topo.ReferenceId);
                }
            }

            Acmo2FluentWriter fluentWriter = new Acmo2FluentWriter();
            // The error code is discarded, and only the returned flag reports the result.
            return fluentWriter.Write(path, fluentOpts, out int errorCode);
        }

        public static void WriteAssemblyMeshData(string fileName, IRegionMeshConfig regionMeshConfig)
        {
            // With no region mesh nothing is written, and WriteAMM's File.Exists check then sees
            // no ACMO.
            if (regionMeshConfig == null)
            {
                return;
            }

            // attempt catching exception in case HYDRA doesn't export and update SCM input xml.
            // Job can continue and input xml from HYDRA was not updated.
            try
            {
                // A failure here is only traced. The caller detects it by the missing ACMO file.
                regionMeshConfig.SaveToFile(fileName, MeshFileTypeEnum.MFT_Acmo);
            }
            catch (Exception)
            {
                System.Diagnostics.Trace.WriteLine("HYDRA failed to export ACMO.");
            }

        }

        /// <summary>
        /// A method to writing out the Assembly Mesh topological mapping information.
        /// </summary>
        /// <param name="fileName">The full path to the output file.</param>
        /// <param name="assemblyMesh">The assembly mesh output by Ansys Meshing.</param>
        public static void WriteAssemblyMeshData(string fileName, IAssemblyMesh assemblyMesh)
        {
            if (assemblyMesh == null)
            {
                return;
            }

            int baseConfigId = assemblyMesh.BaseConfigurationId;
            int currentConfigId = assemblyMesh.CurrentConfiguration;

            // The mesh is saved in its base configuration and the current one is restored
            // afterwards. When the two already match, the configuration is not touched.
            if (baseConfigId != currentConfigId)
            {
                assemblyMesh.CurrentConfiguration = baseConfigId;
            }

            assemblyMesh.Save(fileName);

            if (baseConfigId != currentConfigId)
            {
                assemblyMesh.CurrentConfiguration = currentConfigId;
            }
        }

        /// <summary>
        /// A method to write the PMDB file.
        /// </summary>
        /// <param name="fileName">The full path of the file to export to.</param>
        /// <param name="partManager">The part manager containing model topologies.</param>
        /// <param name="assemblyId">Subassembly to extract only those parts from.</param>
        /// <param name="partIdsToBeSkipped">Parts in the assembly that are not to be exported.</param>
        /// <param name="uniqueGuid">Externally exposed unique Id.</param>
        /// <param name="tempDir">Directory to write temporary, intermediate results</param>
        public static void WritePartManagerData(string fileName, IPmPartMgr partManager, uint assemblyId, ICollection<uint> partIdsToBeSkipped, Guid uniqueGuid, string tempDir = null)
        {
            // The work is done on a reloaded copy, so attributes and Ignore states set below never
            // reach the caller's part manager.
            IPmPartMgr partCopy = MakePartManagerCopy(partManager, assemblyId, tempDir);

            // A null copy means the part manager has no assemblies, and then no file is written.
            if (partCopy == null)
            {
                return;
            }

            // Attach the IDs onto the topologies
            ApplyModelAssemblyAsociativityAttributes(partCopy, uniqueGuid);

            bool skipAll = false;

            if (partIdsToBeSkipped != null && !CollectionHelper.IsEmpty(partIdsToBeSkipped) && partCopy.get_AssemblyById(assemblyId) != null)
            {
                IPmAssembly topLevelAssembly = partCopy.get_AssemblyById(assemblyId);

                int partCount = 0;
                // Hollow subassemblies and their parts are left out. The id collection is
                // one-based.
                IAnsUINTColl partIdCollection = topLevelAssembly.GetPartIds((int)eHollowSubassemblyFlag.Ignore_HollowSubassembly_And_Parts);

                for (uint idx = 1; idx <= partIdCollection.Count; idx++)
                {
                    uint partId = partIdCollection[idx];

                    IPmPart part = partCopy.get_PartById(partId);
                    if (part != null)
                    {
                        // Excluded parts are set to Ignore on the copy only. A part id missing
                        // from the copy is neither counted nor marked.
                        if (partIdsToBeSkipped.Contains(partId))
                        {
                            part.EntityState = eEntityState.Ignore;
                        }
                        else
                        {
                            partCount++;
                        }
                    }
                }

                // When every part is excluded no file is written at all, and WriteAMM then finds
                // no PMDB.
                if (partCount == 0)
                {
                    skipAll = true;
                }
            }

            if (!skipAll)
            {
                partCopy.SaveToFile(fileName, (int)eComponentCoordSysFlag.Use_No_Coord_Sys, eEntityState.Inactive);
            }
        }

        /// <summary>
        /// A method to write the Ansys Mesh State Engine file to a file.
        /// </summary>
        /// <param name="fileName">The file to write to, should include the full path.</param>
        /// <param name="meshingStateEngine">The mesh engine to serialize to file.</param>
        public static void WriteMeshStateEngine(string fileName, IMeshingStateEngine meshingStateEngine)
        {
            // Guard against null
            if (meshingStateEngine == null)
            {
                return;
            }

            meshingStateEngine.SaveToFile(fileName);
        }

        private static Acmo2FluentOptions CreateOptions(MSHOptions options)
        {


            var fluentOptions = new Acmo2FluentOptions()
            {
                PhysicsPreference = options.PhysicsPreference,
                ProcessContactRegions = options.ProcessContactRegions,
                UseAscii = options.UseAscii,
                DeriveZoneTypeFromName = options.DeriveZoneTypeFromName,
                FilterDuplicates = options.FilterDuplicates,
                CreateCellBasedFile = options.CreateCellBasedFile,
                AssemblyMesh = options.AssemblyMesh,
                PartManager = options.PartManager
            };

            return fluentOptions;

        }

        private static IPmPartMgr MakePartManagerCopy(IPmPartMgr partManager, uint assemblyId, string tempDir = null)
        {
            IPmAssemblyColl assemblies = partManager.Assemblies;

            if (assemblies.Count <= 0)
            {
                return null;
            }

            // set marked for export flag to false on all components and mark the specified assembly.
            bool foundSpecifiedAssembly = false;
            // savedMarks holds only the flags this method changed, with their old values, so
            // exactly those are restored after the save.
            Dictionary<uint, int> savedMarks = new Dictionary<uint, int>();
            for (uint index = 1; index <= assemblies.Count; index++)
            {
                IPmAssembly assembly = assemblies[index];
                int originalValue = assembly.IsMarked;
                // Only the requested assembly is left marked. If assemblies 3 and 5 were marked
                // and 5 is requested, 3 is cleared and 5 is kept.
                if (assembly.Id == assemblyId)
                {
                    if (originalValue == 0)
                    {
                        savedMarks[assembly.Id] = 0;
                        assembly.IsMarked = 1;
                    }
                    foundSpecifiedAssembly = true;
                }
                else if (originalValue == 1)
                {
                    savedMarks[assembly.Id] = 1;
                    assembly.IsMarked = 0;
                }
            }

            // the above should have marked (and guaranteed one) assembly. Without a marked assembly, SaveToFile
            // will silently save everything anyway.  If the user asked for a nonexistent assembly id, save everything.
            string pmdbFile = null;
            // The intermediate file goes to tempDir when that folder exists, otherwise to the
            // folder in the TEMP environment variable, always under the same file name.
            if (!string.IsNullOrEmpty(tempDir) && Directory.Exists(tempDir))
            {
                pmdbFile = tempDir;
            }
            else
            {
                pmdbFile = Environment.GetEnvironmentVariable("TEMP");
            }
            pmdbFile = Path.Combine(pmdbFile, "temp.pmdb");
            // Saving the original while the marks are set is what limits the copy to the requested
            // assembly.
            partManager.SaveToFile(pmdbFile, (int)eComponentCoordSysFlag.Use_No_Coord_Sys, eEntityState.Inactive);

            // The marks are restored before the copy is loaded, so the caller's part manager ends
            // with its original flags.
            foreach (var pair in savedMarks)
            {
                uint markedAssemblyId = pair.Key;
                int originalMark = pair.Value;
                IPmComponent component = partManager.get_AssemblyById(markedAssemblyId) as IPmComponent;
                component.IsMarked = originalMark;
            }

            DSPartMgr copy = new DSPartMgr();
            // The copy lives in a new part manager, and the intermediate file is removed once it
            // has been read.
            copy.LoadFromFile(pmdbFile);
            File.Delete(pmdbFile);
            return copy;
        }

        /// <summary>
        /// A method to create the association attributes using the Material Property Attributes
        /// Attributes are added to the Topologies in the Part.
        /// </summary>
        /// <param name="partManager">The part manager containing the assemblies and topologies.</param>
        /// <param name="uniqueGuid">The topological indentifier to tag the topologies with.</param>
        private static void ApplyModelAssemblyAsociativityAttributes(IPmPartMgr partManager, Guid uniqueGuid)
        {
            IPmAssemblyColl coll = partManager.Assemblies;
            // The assembly collection is one-based.
            for (uint i = 1; i <= coll.Count; i++)
            {
                ProcessComponentData(coll[i] as IPmComponent, uniqueGuid);
            }
        }

        /// <summary>
        /// Parts get attributes and assemblies are only descended into. Every subcomponent is
        /// visited recursively, so parts at any depth are tagged.
        /// </summary>
        private static void ProcessComponentData(IPmComponent component, Guid uniqueGuid)
        {
            if (component.IsAssembly == 0)
            {
                if (component is IPmPart part)
                {
                    CreateAndAddAttribute(part, uniqueGuid);
                }
            }

            //Recursive check for other sub components in the component
            var subCompColl = component.SubComponents;
            for (uint j = 1; j <= subCompColl.Count; j++)
            {
                ProcessComponentData(subCompColl[j], uniqueGuid);
            }
        }

        private static void CreateAndAddAttribute(IPmPart pmPart, Guid uniqueGuid)
        {
            if (pmPart == null)
            {
                return;
            }

            uint partTopoId = 0;
            // The part manager part topoId must be zero
            // for the engineering topo to be working
            string attribString = $"Part Transfer ID:_{uniqueGuid}_{pmPart.Id}";
            CreateAndAddModelAssemblyAttribute(pmPart, partTopoId, attribString);

            // Look for the individual bodies that have an attribute
            // as well, so that for multibody regions the Part Transform 
            // Info can still be found
            if (pmPart.BRep is IABrBRep brep)
            {
                IABrSurfaceBodyColl allBodies = brep.Bodies;
                uint iBodyCount = allBodies.Count;

                for (uint iBody = 1; iBody <= iBodyCount; iBody++)
                {
                    // The attribute sits on the body's own topology id, while the string records
                    // the reference id that the part maps that body to.
                    uint bodyTopoId = allBodies[iBody].Id;
                    uint refId = pmPart.GetReferenceId(bodyTopoId);
                    attribString = $"Body Transfer ID:_{uniqueGuid}_{refId}";
                    CreateAndAddModelAssemblyAttribute(pmPart, bodyTopoId, attribString);
                }
            }
        }

        private static void CreateAndAddModelAssemblyAttribute(IPmPart pmPart, uint topoId, string attributeString)
        {
            if (pmPart == null)
            {
                return;
            }

            // Create and add Attribute String - using MPROP (Material Property)
            IPmAttribute attrib = pmPart.CreateAndAddAttribute(ePMAttributeType.eStringAttribute, "Material Property", topoId);
            attrib.String = attributeString;
            // Marked persistent so that the attribute is written out with the part data.
            attrib.IsPersistent = (int)eComponentPersistFlag.Yes;
        }
    }
}
