/*
 * Produces default global meshing settings and answers sweepability queries for bodies and parts
 * by delegating to a MeshingAttributes helper built from the model manager's root assembly and
 * part manager. The default calculators return string-keyed dictionaries whose values are
 * Convert.ToString renderings of numbers, booleans and enum integer codes. Every sweep query first
 * calls Initialize, which loads the helper once; only ReInitialize loads it again. The body and
 * face ids the helper returns are mapped back to evaluations through the model manager's
 * QueryHelper. A shared flag lets a caller that is in the middle of initialization say so, which
 * makes the other queries wait for it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.AnsysModelingInterfaces;
using OblaLio.AnsysModelingInterfaces.ComponentReferences;

using Ansys.Common.Interop.AnsMeshingDriver;
using Ansys.Common.Interop.AnsCOMExecutor;
using Ansys.Common.Interop.AnsCoreObjects;

namespace OblaLio.LorlaLin
{
    public class AnsysGlobalMeshOptions : IAnsysGlobalMeshOptions
    {
        /// <summary>
        /// Supplies the model manager, whose root assembly id, part manager and QueryHelper are
        /// read on every initialization and every id lookup.
        /// </summary>
        private readonly ILorlaLin lorlaLin;
        /// <summary>
        /// Created empty in the constructor and filled only by Initialize. The default calculators
        /// call its Compute methods without initializing it first, while every sweep query
        /// initializes it before use.
        /// </summary>
        private readonly MeshingAttributes meshingAttributes;
        /// <summary>
        /// Set true only after the helper loads without throwing, so a failed load is tried again
        /// on the next query.
        /// </summary>
        private bool _initialized;
        /// <summary>
        /// Read by Initialize to decide whether to wait, and set only through
        /// InAttributesInitialize. The caller that sets it must clear it when done, or every other
        /// query waits out the full timeout.
        /// </summary>
        private bool _inAttributesInit;

        /// <summary>
        /// No model access happens here; the part manager is first read when a query calls
        /// Initialize.
        /// </summary>
        public AnsysGlobalMeshOptions(ILorlaLin meshModeler)
        {
            lorlaLin = meshModeler;
            meshingAttributes = new MeshingAttributes();
        }

        public bool InAttributesInitialize
        {
            get { return _inAttributesInit; }
            set { _inAttributesInit = value; }
        }

        /// <summary>
        /// forceReintialize reloads even when the helper is already loaded. fromAttributesInit is
        /// passed by the initializing caller itself, so it does not wait on its own flag.
        /// </summary>
        private void Initialize(bool forceReintialize = false, bool fromAttributesInit = false)
        {
            // if another thread is initializing right now, wait until it is done
            if (!fromAttributesInit && _inAttributesInit)
            {
                // Polls up to 100 times at 100 ms, about ten seconds in all, then continues
                // whether or not the flag was cleared.
                for (int i = 0; i < 100 && _inAttributesInit; i++)
                    System.Threading.Thread.Sleep(100);
            }

            // After the first successful load this returns early, so the load call runs again only
            // through a forced reload such as ReInitialize.
            if (_initialized && !forceReintialize)
                return;

            meshingAttributes.InitializeMeshingAttributesUsingPmPartMgr(lorlaLin.ModelManager.RootAssembly.Id, lorlaLin.ModelManager.PartManager);
            _initialized = true;
        }

        /// <summary>
        /// Builds the full default set for Mechanical physics whatever isSolid is, then overrides
        /// the size entries when diagonal is positive. With a diagonal of zero or less, all sizes
        /// stay 0.0 and no GrowthHeight key is written.
        /// </summary>
        public Dictionary<string, string> CalculateInitialDefaultSettings(double diagonal, bool isSolid)
        {
            Dictionary<string, string> dict = new Dictionary<string, string>();

            // Relevance comes back 0.0 for every physics type, and the relevance center for
            // Mechanical is 0; both feed the gap-cell and max-face-size computations below.
            double relevance = GetRelevanceForPhysicsType(PhysicsType.Mechanical); // CFD's relevance is the same
            uint relCenter = GetRelevanceCenterForPhysicsType(PhysicsType.Mechanical);

            // Values are written with Convert.ToString, so booleans appear as True or False and
            // doubles follow the current culture's number formatting.
            dict["Physics"] = Convert.ToString((int)PhysicsType.Mechanical);
            dict["RetryOnMeshFailure"] = Convert.ToString(true);
            dict["ElementShape"] = Convert.ToString((int)ElementShapeType.PPT_Adaptive);
            dict["SolidElementShape"] = Convert.ToString((int)PhysicsShapeType.PST_Tetrahedral);
            dict["SizeFunction"] = Convert.ToString((int)SizeFunctionType.FSF_Curvature);
            dict["UseFixedSizeFunctionForSheets"] = Convert.ToString(true);
            dict["MinimumSize"] = Convert.ToString(0.0);
            dict["ProximityMinimumSize"] = Convert.ToString(0.0);
            dict["MaximumFaceSize"] = Convert.ToString(0.0);
            dict["MaximumSize"] = Convert.ToString(0.0);
            dict["ProximitySizeFunctionSources"] = Convert.ToString((int)ProximitySizeFunctionSource.ProximityBy_Elements);
            dict["GrowthRate"] = Convert.ToString(1.8);
            dict["CurvatureNormalAngle"] = Convert.ToString(0.523598776);
            dict["NumberOfCellsAcrossGap"] = Convert.ToString(meshingAttributes.ComputeNumCellGapSF(relevance));
            dict["Smoothing"] = Convert.ToString((int)MeshSmoother.MS_High);
            dict["AdaptiveResolution"] = Convert.ToString(1.0);
            dict["AutomaticElementSize"] = Convert.ToString(true);
            dict["ElementSeedSize"] = Convert.ToString(0.0);
            dict["ShapeChecking"] = Convert.ToString((int)ShapeCheckingType.SHC_Aggressive);
            dict["SheetMidsideNodes"] = Convert.ToString((int)Range.R_Dropped);
            dict["MidsideNodes"] = Convert.ToString((int)Range.R_Dropped);
            dict["ForceStraightEdgeSides"] = Convert.ToString(false);
            dict["PatchConformingTriangleSurfaceMesher"] = Convert.ToString((int)PatchConformingTriangleSurfaceMesher.PCTSM_DelaunayAdvancingFront);
            dict["MeshBasedDefeaturing"] = Convert.ToString((int)ToggleOffOn.OFF_DISABLE);
            dict["DefeaturingTolerance"] = Convert.ToString(0.0);
            dict["RemoveSmallHoles"] = Convert.ToString(false);
            dict["HoleRemovalTolerance"] = Convert.ToString(0.0);
            dict["UseAllProcessors"] = Convert.ToString(true);
            dict["ProcessorLimit"] = Convert.ToString(0);

            BlockingDecompositionType blockingDecomp;
            // Chooses BD_13 when either flag holds and BD_3_2_1X otherwise; the enum is stored as
            // its integer string, like the other enum entries.
            if (IncubatorOptions.AnsysAutoMeshing || LegacyBehavior.IsLegacy(1.322))
                blockingDecomp = BlockingDecompositionType.BD_13;
            else
                blockingDecomp = BlockingDecompositionType.BD_3_2_1X;
            dict["BlockingDecomposition"] = Convert.ToString((int)blockingDecomp);
            dict["ProximityDirection"] = Convert.ToString((int)ProximityDirectionType.PDT_OuterInner);
            dict["ConnectTolerance"] = Convert.ToString(0.02);
            dict["KeyPointTolerance"] = Convert.ToString(0.02);
            dict["CartesianSize"] = Convert.ToString(0.0);
            dict["CartesianGridSpacing"] = Convert.ToString((int)CartesianGridType.CGT_NoSelection);
            dict["CartesianSizeType"] = Convert.ToString((int)CartesianSizeType.CST_EntireBlock);
            dict["BlockMaterialOption"] = Convert.ToString((int)BlockMaterialOption.BMO_AssignEmpty);
            dict["ImproveAssociation"] = Convert.ToString(false);
            dict["Thickness"] = Convert.ToString(0.0);
            dict["MeshMethod"] = Convert.ToString((int)MeshMethodType.MMT_AnyWay);
            dict["AssociateInner"] = Convert.ToString(false);
            dict["NormalProjection"] = Convert.ToString(false);
            dict["SplitAngle"] = Convert.ToString((int)SplitAngleType.SAT_Default);

            // calculate size-related defaults based on a diagonal of a part or body
            if (diagonal > 0.0)
            {
                // Every size entry derives from this one value. For example, a solid with
                // maxFaceSF 10 gets MaximumSize 20, MinimumSize and ProximityMinimumSize 0.4 and
                // GrowthHeight 10, while a sheet gets MaximumSize 4.
                double maxFaceSF = meshingAttributes.ComputeMaxFaceSizeSF(relCenter, relevance, diagonal);
                dict["MaximumFaceSize"] = Convert.ToString(maxFaceSF);

                if (isSolid)
                    dict["MaximumSize"] = Convert.ToString(2 * maxFaceSF);
                else
                    dict["MaximumSize"] = Convert.ToString(0.4 * maxFaceSF);

                dict["MinimumSize"] = Convert.ToString(0.04 * maxFaceSF);
                dict["ProximityMinimumSize"] = Convert.ToString(0.04 * maxFaceSF);
                dict["GrowthHeight"] = Convert.ToString(maxFaceSF);
            }

            return dict;
        }

        /// <summary>
        /// Returns only the entries that change when the physics type switches, ready to be merged
        /// over an existing set. Mechanical restores the fixed growth rate and angle; any other
        /// type recomputes them from its transition option and span-angle center.
        /// </summary>
        public Dictionary<string, string> CalculateDefaultsForModifiedPhysicsType(PhysicsType newPhysics, double maximumSize = 0)
        {
            Dictionary<string, string> dict = new Dictionary<string, string>();
            // CFD yields 2 and every other type yields 3.
            dict["ProximityDirection"] = Convert.ToString((int)GetProximityDirectionForPhysicsType(newPhysics));

            if (newPhysics == PhysicsType.Mechanical)
            {
                dict["GrowthRate"] = Convert.ToString(1.8);
                dict["CurvatureNormalAngle"] = Convert.ToString(0.523598776);
            }
            else
            {
                // Electromagnetic with a positive maximumSize of 8, for example, gets
                // DefeaturingTolerance 2 and mesh-based defeaturing enabled. When maximumSize is
                // 0, these keys are left out.
                if (newPhysics == PhysicsType.Electromagnetic && maximumSize > 0)
                {
                    dict["DefeaturingTolerance"] = Convert.ToString(maximumSize * 0.25);
                    dict["MeshBasedDefeaturing"] = Convert.ToString((int)ToggleOffOn.IGNORESECOND_ENABLE);
                }
                double relevance = GetRelevanceForPhysicsType(newPhysics);
                uint spanAngleCenter = GetSpanAngleCenterForPhysicsType(newPhysics);
                uint transOption = GetTransitionOptionForPhysicsType(newPhysics);
                // CFD and Electromagnetic use transition option 1 and other types 0; only CFD uses
                // span-angle center 2.
                dict["GrowthRate"] = Convert.ToString(meshingAttributes.ComputeGrowthRateSF(transOption, relevance));
                dict["CurvatureNormalAngle"] = Convert.ToString(meshingAttributes.ComputeCurvatureNormalAngleSF(spanAngleCenter, relevance));
                dict["SheetMidsideNodes"] = Convert.ToString((int)Range.R_Dropped);
                dict["MidsideNodes"] = Convert.ToString((int)Range.R_Dropped);
            }

            return dict;
        }

        /// <summary>
        /// Ignores its argument and returns zero for every type, so relevance-based computations
        /// here always receive 0.0.
        /// </summary>
        private double GetRelevanceForPhysicsType(PhysicsType physics)
        {
            return 0.0;
        }

        private uint GetRelevanceCenterForPhysicsType(PhysicsType physics)
        {
            if (physics == PhysicsType.Electromagnetic)
                return 1;
            return 0;
        }

        private uint GetSpanAngleCenterForPhysicsType(PhysicsType physics)
        {
            if (physics == PhysicsType.CFD)
                return 2;
            return 0;
        }

        private uint GetTransitionOptionForPhysicsType(PhysicsType physics)
        {
            if (physics == PhysicsType.CFD || physics == PhysicsType.Electromagnetic)
                return 1;
            return 0;
        }

        /// <summary>
        /// The result is returned as a uint and written to the dictionary as its integer string.
        /// </summary>
        private uint GetProximityDirectionForPhysicsType(PhysicsType physics)
        {
            if (physics == PhysicsType.CFD)
                return 2;
            return 3; // outer then inner
        }

        /// <summary>
        /// Derives a defeaturing size from the active size function. Curvature 0.2 gives 0.1; Both
        /// with curvature 0.2 and proximity 0.3 gives 0.1; Uniform with element size 5 gives 0.05.
        /// Any other size function yields 0.
        /// </summary>
        public static double GetDefeatureSizeBasedOnSizeFunction(SizeFunctionType sizeFunction, double elementSize, double curvatureMinSize, double proximityMinSize)
        {
            switch (sizeFunction)
            {
                case SizeFunctionType.FSF_Curvature:
                    return 0.5 * curvatureMinSize;
                case SizeFunctionType.FSF_Proximity:
                    return 0.5 * proximityMinSize;
                case SizeFunctionType.FSF_Uniform:
                    return 0.01 * elementSize;
                case SizeFunctionType.FSF_Both:
                    return 0.5 * Math.Min(curvatureMinSize, proximityMinSize);
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Loads the helper on first use, then asks it about the body by the reference's id.
        /// </summary>
        public bool IsBodySweepable(IAnsysTopologyReference bodyRef)
        {
            Initialize();
            return meshingAttributes.IsBodySweepable(bodyRef.ReferenceId);
        }

        /// <summary>
        /// fromAttributesInit lets the initializing caller skip the wait on its own flag.
        /// </summary>
        public ICollection<IEvaluation> FindSweepableBodiesOnPart(uint partId, bool fromAttributesInit = false)
        {
            Initialize(false, fromAttributesInit);
            List<IEvaluation> sweepableBodies = new List<IEvaluation>();
            IAnsUINTColl bodies = meshingAttributes.FindSweepableBodiesOnPart(partId);
            uint numBodies = bodies.Count;
            // The helper's id collection is indexed from 1 through Count inclusive, so the loops
            // here start at 1.
            for (uint i = 1; i <= numBodies; ++i)
            {
                uint bodyId = bodies[i];
                // Each id is turned into its evaluation, and the returned list keeps the helper's
                // order.
                IEvaluation eval = lorlaLin.ModelManager.QueryHelper.GetEvaluationFromReferenceId(bodyId);
                sweepableBodies.Add(eval);
            }
            return sweepableBodies;
        }

        /// <summary>
        /// Collects bodies, source/target faces and mappable faces across all listed parts into
        /// three lists, and returns true only when at least one sweepable body was found.
        /// </summary>
        public bool FindAllSweepableBodiesInfoOnParts(List<uint> partIds, out ICollection<IEvaluation> sweepableBodies, out ICollection<IEvaluation> sourceTargetFaces, out ICollection<IEvaluation> mappableFaces)
        {
            Initialize();
            sweepableBodies = new List<IEvaluation>();
            sourceTargetFaces = new List<IEvaluation>();
            mappableFaces = new List<IEvaluation>();

            foreach (var partId in partIds)
            {
                IAnsUINTColl bodies, sourceFaces, mapFaces;
                try
                {
                    meshingAttributes.FindAllSweepableBodiesOnPart(partId, out bodies, out sourceFaces, out mapFaces);
                }
                catch (Exception ex)
                {
                    // A helper failure on any part ends the call with false, and lists already
                    // filled for earlier parts keep their partial contents.
                    return false;
                }

                // four  cases: 
                //  1.  Swept source/target assignment on solid and mapped face meshing on surface
                //  2.  Swept source/target assignment on solid only, 
                //  3.  mapped face meshing on surface only, 
                //  4.  sweeping not applicable (sourceFaces and mapFaces counts are zero)
                uint numBodies = bodies.Count;
                uint numSourceFaces = sourceFaces.Count;
                uint numMapFaces = mapFaces.Count;
                // Parts with neither source nor mappable faces contribute nothing, not even their
                // bodies.
                if (numSourceFaces == 0 && numMapFaces == 0)
                    continue;

                for (uint i = 1; i <= numBodies; ++i)
                {
                    uint bodyId = bodies[i];
                    // The as-cast gives null when the evaluation is not a body, and that value is
                    // added unchanged.
                    INominalBody nBody = lorlaLin.ModelManager.QueryHelper.GetEvaluationFromReferenceId(bodyId) as INominalBody;
                    sweepableBodies.Add(nBody);
                }

                for (uint j = 1; j <= numSourceFaces; ++j)
                {
                    uint sfid = sourceFaces[j];
                    INominalFace nFace = lorlaLin.ModelManager.QueryHelper.GetEvaluationFromReferenceId(sfid) as INominalFace;
                    sourceTargetFaces.Add(nFace);
                }

                for (uint k = 1; k <= numMapFaces; ++k)
                {
                    uint mfid = mapFaces[k];
                    INominalFace nFace = lorlaLin.ModelManager.QueryHelper.GetEvaluationFromReferenceId(mfid) as INominalFace;
                    mappableFaces.Add(nFace);
                }
            }

            return sweepableBodies.Count > 0;
        }

        /// <summary>
        /// Fills the face lists for one body and returns true only when it has source/target faces.
        /// A body with only mappable faces returns false, with mappableFaces filled.
        /// </summary>
        public bool FindSourceTargetFacesOnSweepableBody(IAnsysTopologyReference bodyRef, out ICollection<IEvaluation> sourceTargetFaces, out ICollection<IEvaluation> mappableFaces)
        {
            Initialize();
            sourceTargetFaces = new List<IEvaluation>();
            mappableFaces = new List<IEvaluation>();

            IAnsUINTColl sourceFaces, mapFaces;
            try
            {
                meshingAttributes.FindAllSweepableBodyInfo(bodyRef.ReferenceId, out sourceFaces, out mapFaces);
            }
            catch (Exception ex)
            {
                return false;
            }

            // three cases: (1) Swept source/target assignment candidate - both sourceFaces and mapFaces are non-empty
            // (2) a sweepable body, but no source/target assignment candidate - only one of sourceFaces or mapFaces is non-empty
            // (3) not applicable to sweeping, mapped face only - both sourceFaces and mapFaces are empty
            uint numSourceFaces = sourceFaces.Count;
            uint numMapFaces = mapFaces.Count;
            // When both collections are empty, the body is not a sweep candidate and both lists
            // are returned empty.
            if (numSourceFaces == 0 && numMapFaces == 0)
                return false;

            for (uint j = 1; j <= numSourceFaces; ++j)
            {
                uint sfid = sourceFaces[j];
                INominalFace nFace = lorlaLin.ModelManager.QueryHelper.GetEvaluationFromReferenceId(sfid) as INominalFace;
                sourceTargetFaces.Add(nFace);
            }

            for (uint k = 1; k <= numMapFaces; ++k)
            {
                uint mfid = mapFaces[k];
                INominalFace nFace = lorlaLin.ModelManager.QueryHelper.GetEvaluationFromReferenceId(mfid) as INominalFace;
                mappableFaces.Add(nFace);
            }

            // In case (2) with only mappable faces, the result is false even though mappableFaces
            // is populated.
            return sourceTargetFaces.Count > 0;
        }

        /// <summary>
        /// Forces a fresh load of the helper from the current model, still waiting on the
        /// initialization flag first.
        /// </summary>
        public void ReInitialize()
        {
            Initialize(true, false);
        }

    }
}
