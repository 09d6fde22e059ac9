/*
 * Checks the two exporters: WriteAMM, which zips a region mesh, a part geometry database and the
 * meshing state, and WriteMSH, which writes a Fluent text mesh. Each AMM test builds a model,
 * meshes some bodies, fills AMMOptions from the plugin's region mesh and state engine, writes to a
 * fresh temp folder, then unzips and reloads each entry with its native loader. The checks cover
 * element counts, transfer-id attributes on the part, per-body meshed state, parts skipped from
 * the geometry, temp cleanup, named-selection records in the MSH output and a false result when
 * the target folder does not exist.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Ansys.Common.Interop.AnsMeshingDriver;
using Ansys.Common.Interop.AnsStdObjects;
using Ansys.Common.Interop.DSPartMgr;
using Ansys.Common.Interop.HydraMesh;
using Ionic.Zip;
using LorlaLin;
using OblaLio;
using Xunit;

namespace LorlaLinTests
{
    /// <summary>The AMM export (zip of ACMO, PMDB and meshing state) and the Fluent MSH export.</summary>
    public class ExportTests
    {
        /// <summary>
        /// A random file name in the folder name keeps each run and each test in a folder of its
        /// own.
        /// </summary>
        private static string NewDir(string name)
        {
            string dir = Path.Combine(Path.GetTempPath(), "lorlalin-" + name + "-" + Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>
        /// A new UniqueGuid is made on each call. It shows up inside every transfer-id attribute
        /// checked below.
        /// </summary>
        private static AMMOptions AmmOptions(TestModel model)
        {
            return new AMMOptions
            {
                AssemblyId = model.Document.RootAssemblyId,
                UniqueGuid = Guid.NewGuid(),
                PartManager = model.ModelManager.PartManager,
                RegionMesh = model.LorlaLin.RegionMeshConfig,
                MeshingStateEngine = model.LorlaLin.MeshStateEngine
            };
        }

        /// <summary>
        /// The entry names are returned sorted so they can be compared with a fixed list.
        /// </summary>
        private static string[] Unzip(string zipPath, string dir)
        {
            using (ZipFile zip = ZipFile.Read(zipPath))
            {
                zip.ExtractAll(dir);
                return zip.Entries.Select(e => e.FileName).OrderBy(n => n).ToArray();
            }
        }

        [Fact]
        public void WriteAmmZipsTheMeshThePartsWithTransferIdsAndTheMeshState()
        {
            var model = new TestModel();
            // Only the small body is meshed. The 64 elements, and the meshed state read back at
            // the end, therefore come from it alone.
            model.Mesh(new[] { model.Small.TopologyReference });
            string temp = NewDir("amm-temp");
            string output = NewDir("amm-out");
            AMMOptions options = AmmOptions(model);
            options.TempDir = temp;
            string zipPath = Path.Combine(output, "model.amm");

            Assert.True(LorlaLinWriter.WriteAMM(zipPath, options));

            Assert.Equal(new[] { "geometry.pmdb", "mesh.acmo", "mesh.mshst" }, Unzip(zipPath, output));
            // The writer must leave nothing in its TempDir, and the root assembly must not stay
            // marked afterwards.
            Assert.Empty(Directory.GetFiles(temp));
            Assert.Equal(0, model.ModelManager.PartManager.get_AssemblyById(model.Document.RootAssemblyId).IsMarked);

            var mesh = new RegionMeshConfig();
            mesh.LoadFromFile(Path.Combine(output, "mesh.acmo"));
            Assert.Equal(64ul, mesh.NumElements());

            var geometry = new DSPartMgr();
            geometry.LoadFromFile(Path.Combine(output, "geometry.pmdb"));
            var part = (PmPart)geometry.get_PartById(model.Part.ReferenceId);
            Assert.Equal(2u, part.BoxBRep.Bodies.Count);
            // Each attribute reads "<TopoId> <kind> Transfer ID:_<guid>_<referenceId>". The part
            // attribute carries topo id 0, while each body attribute carries the body's own
            // reference id.
            Assert.Equal(
                new[]
                {
                    "0 Part Transfer ID:_" + options.UniqueGuid + "_" + model.Part.ReferenceId,
                    model.Small.ReferenceId + " Body Transfer ID:_" + options.UniqueGuid + "_" + model.Small.ReferenceId,
                    model.Large.ReferenceId + " Body Transfer ID:_" + options.UniqueGuid + "_" + model.Large.ReferenceId
                },
                part.Attributes.Select(a => a.TopoId + " " + a.String));
            Assert.All(part.Attributes, a => Assert.Equal(1, a.IsPersistent));

            var state = new MeshingStateEngine();
            state.LoadFromFile(Path.Combine(output, "mesh.mshst"), null, null);
            IMeshingState meshingState = state.GetMeshingState(new _MeshingContext { _ConfigId = model.Document.RootAssemblyId, _MeshId = 1 });
            Assert.True(meshingState.isMeshed(model.Small.ReferenceId));
            Assert.False(meshingState.isMeshed(model.Large.ReferenceId));
        }

        [Fact]
        public void WriteAmmLeavesSkippedPartsOutOfThePmdbAndWritesNoPmdbWhenAllAreSkipped()
        {
            var model = new TestModel();
            Part second = model.Document.AddPart("Part2");
            NominalBody third = second.AddBoxBody(new[] { 5.0, 0.0, 0.0 }, new[] { 6.0, 1.0, 1.0 });
            // The third body, in a second part, is a unit box. It adds another 64 elements to the
            // 64 + 256 of the first part, so the total is 384.
            model.Mesh(new[] { model.Small.TopologyReference, model.Large.TopologyReference, third.TopologyReference });
            string temp = NewDir("skip-temp");
            // No TempDir is set in these options. TEMP is pointed at a fresh folder so that the
            // last check can see whether anything was left there.
            Environment.SetEnvironmentVariable("TEMP", temp);

            string someDir = NewDir("skip-some");
            AMMOptions options = AmmOptions(model);
            // Parts listed here are left out of geometry.pmdb. The listed part itself keeps the
            // Active state in the host.
            options.PartIdsForEngineeringTopology = new List<uint> { second.ReferenceId };
            Assert.True(LorlaLinWriter.WriteAMM(Path.Combine(someDir, "some.amm"), options));
            Assert.Equal(new[] { "geometry.pmdb", "mesh.acmo", "mesh.mshst" }, Unzip(Path.Combine(someDir, "some.amm"), someDir));
            var geometry = new DSPartMgr();
            geometry.LoadFromFile(Path.Combine(someDir, "geometry.pmdb"));
            Assert.NotNull(geometry.get_PartById(model.Part.ReferenceId));
            Assert.Null(geometry.get_PartById(second.ReferenceId));
            Assert.Equal(Ansys.Common.Interop.DSPartMgrTypes.eEntityState.Active,
                         model.ModelManager.PartManager.get_PartById(second.ReferenceId).EntityState);

            string allDir = NewDir("skip-all");
            options.PartIdsForEngineeringTopology = new List<uint> { model.Part.ReferenceId, second.ReferenceId };
            Assert.True(LorlaLinWriter.WriteAMM(Path.Combine(allDir, "all.amm"), options));
            // With every part listed, no geometry.pmdb is written at all. The mesh still holds the
            // elements of all three bodies.
            Assert.Equal(new[] { "mesh.acmo", "mesh.mshst" }, Unzip(Path.Combine(allDir, "all.amm"), allDir));
            var mesh = new RegionMeshConfig();
            mesh.LoadFromFile(Path.Combine(allDir, "mesh.acmo"));
            Assert.Equal(64ul + 256ul + 64ul, mesh.NumElements());
            Assert.Empty(Directory.GetFiles(temp));
        }

        /// <summary>
        /// ASCII output lets the test read the file line by line.
        /// </summary>
        private static MSHOptions MshOptions(TestModel model)
        {
            return new MSHOptions
            {
                UseAscii = true,
                ModelManager = model.ModelManager,
                PartManager = model.ModelManager.PartManager,
                AssemblyMesh = new AssemblyMesh((RegionMeshConfig)model.LorlaLin.RegionMeshConfig)
            };
        }

        [Fact]
        public void WriteMshWritesEachNamedSelectionOfTheDocumentWithItsEntityIds()
        {
            var model = new TestModel();
            model.Mesh();
            NominalFace inlet = model.Small.FaceList[0];
            NominalFace outlet = model.Large.FaceList[1];
            model.Document.AddNamedSelection("inlet", new IEvaluation[] { inlet });
            // The "walls" selection mixes faces of both bodies with a whole body.
            model.Document.AddNamedSelection("walls", new IEvaluation[] { model.Small.FaceList[2], outlet, model.Large });
            string path = Path.Combine(NewDir("msh"), "model.msh");

            Assert.True(LorlaLinWriter.WriteMSH(path, MshOptions(model)));

            string[] lines = File.ReadAllLines(path);
            Assert.Contains("(0 \"assembly mesh 1 part manager 1\")", lines);
            Assert.Contains("(0 \"options physics 0 ascii 1 contact 0 zone-type-from-name 1 filter-duplicates 1 cell-based 0\")", lines);
            // Each selection becomes a record 39: an index counting from 1 in the order the
            // selections were added, the name, the item count, then the reference ids in the given
            // order. For "walls" that gives count 3.
            Assert.Equal(
                new[]
                {
                    "(39 (1 named-selection inlet 1)(" + inlet.ReferenceId + "))",
                    "(39 (2 named-selection walls 3)(" + model.Small.FaceList[2].ReferenceId + " " + outlet.ReferenceId + " " +
                    model.Large.ReferenceId + "))"
                },
                lines.Where(l => l.StartsWith("(39 ")));
        }

        [Fact]
        public void WriteMshReturnsFalseWhenTheNativeWriteFails()
        {
            var model = new TestModel();
            model.Mesh();
            // The "missing" subfolder is never created, so the write fails. The writer returns
            // false and leaves no file behind.
            string path = Path.Combine(NewDir("msh-fail"), "missing", "model.msh");

            Assert.False(LorlaLinWriter.WriteMSH(path, MshOptions(model)));
            Assert.False(File.Exists(path));
        }
    }
}
