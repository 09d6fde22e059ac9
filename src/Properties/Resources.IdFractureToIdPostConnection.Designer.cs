#pragma warning disable 1591

namespace LorlaLin.Properties {
    
    
    internal partial class Resources {
        
        internal static string ID_FRACTURE_TetMeshFailed {
            get {
                return ResourceManager.GetString("ID_FRACTURE_TetMeshFailed", resourceCulture);
            }
        }
        
        internal static string ID_FRACTURE_XAxis {
            get {
                return ResourceManager.GetString("ID_FRACTURE_XAxis", resourceCulture);
            }
        }
        
        internal static string ID_GapDistanceInvalid {
            get {
                return ResourceManager.GetString("ID_GapDistanceInvalid", resourceCulture);
            }
        }
        
        internal static string ID_GapParameterInvalid {
            get {
                return ResourceManager.GetString("ID_GapParameterInvalid", resourceCulture);
            }
        }
        
        internal static string ID_GENERAL_FLUENT_MESH_EXPORT_ERROR {
            get {
                return ResourceManager.GetString("ID_GENERAL_FLUENT_MESH_EXPORT_ERROR", resourceCulture);
            }
        }
        
        internal static string ID_GeneratingCutCellMesh {
            get {
                return ResourceManager.GetString("ID_GeneratingCutCellMesh", resourceCulture);
            }
        }
        
        internal static string ID_GeneratingInflationMesh {
            get {
                return ResourceManager.GetString("ID_GeneratingInflationMesh", resourceCulture);
            }
        }
        
        internal static string ID_GeneratingMesh {
            get {
                return ResourceManager.GetString("ID_GeneratingMesh", resourceCulture);
            }
        }
        
        internal static string ID_GeneratingMeshFor {
            get {
                return ResourceManager.GetString("ID_GeneratingMeshFor", resourceCulture);
            }
        }
        
        internal static string ID_GenericMorphingError {
            get {
                return ResourceManager.GetString("ID_GenericMorphingError", resourceCulture);
            }
        }
        
        internal static string ID_GSF_INIT_FAILURE {
            get {
                return ResourceManager.GetString("ID_GSF_INIT_FAILURE", resourceCulture);
            }
        }
        
        internal static string ID_GSF_MINSIZE_SMALLER_THAN_PINCH_TOL {
            get {
                return ResourceManager.GetString("ID_GSF_MINSIZE_SMALLER_THAN_PINCH_TOL", resourceCulture);
            }
        }
        
        internal static string ID_GSF_PRE_MESH_SIZE_OVERRIDING_GLOB_MAX_SIZE {
            get {
                return ResourceManager.GetString("ID_GSF_PRE_MESH_SIZE_OVERRIDING_GLOB_MAX_SIZE", resourceCulture);
            }
        }
        
        internal static string ID_GSF_PRE_MESH_SIZE_OVERRIDING_GLOB_MIN_SIZE {
            get {
                return ResourceManager.GetString("ID_GSF_PRE_MESH_SIZE_OVERRIDING_GLOB_MIN_SIZE", resourceCulture);
            }
        }
        
        internal static string ID_GSF_SCOPED_SIZE_OVERRIDING_GLOB_MAX_SIZE {
            get {
                return ResourceManager.GetString("ID_GSF_SCOPED_SIZE_OVERRIDING_GLOB_MAX_SIZE", resourceCulture);
            }
        }
        
        internal static string ID_GSF_SCOPED_SIZE_OVERRIDING_GLOB_MAX_SIZE_BODY {
            get {
                return ResourceManager.GetString("ID_GSF_SCOPED_SIZE_OVERRIDING_GLOB_MAX_SIZE_BODY", resourceCulture);
            }
        }
        
        internal static string ID_GSF_SCOPED_SIZE_OVERRIDING_GLOB_MAX_SIZE_EDGE {
            get {
                return ResourceManager.GetString("ID_GSF_SCOPED_SIZE_OVERRIDING_GLOB_MAX_SIZE_EDGE", resourceCulture);
            }
        }
        
        internal static string ID_GSF_SCOPED_SIZE_OVERRIDING_GLOB_MAX_SIZE_FACE {
            get {
                return ResourceManager.GetString("ID_GSF_SCOPED_SIZE_OVERRIDING_GLOB_MAX_SIZE_FACE", resourceCulture);
            }
        }
        
        internal static string ID_GSF_SCOPED_SIZE_OVERRIDING_GLOB_MAX_SIZE_GENERIC {
            get {
                return ResourceManager.GetString("ID_GSF_SCOPED_SIZE_OVERRIDING_GLOB_MAX_SIZE_GENERIC", resourceCulture);
            }
        }
        
        internal static string ID_HEX_TO_TET {
            get {
                return ResourceManager.GetString("ID_HEX_TO_TET", resourceCulture);
            }
        }
        
        internal static string ID_HexDomOnThinPartHint0 {
            get {
                return ResourceManager.GetString("ID_HexDomOnThinPartHint0", resourceCulture);
            }
        }
        
        internal static string ID_HexDomOnThinPartHint1 {
            get {
                return ResourceManager.GetString("ID_HexDomOnThinPartHint1", resourceCulture);
            }
        }
        
        internal static string ID_HexDomOnThinPartHint2 {
            get {
                return ResourceManager.GetString("ID_HexDomOnThinPartHint2", resourceCulture);
            }
        }
        
        internal static string ID_HexDomOnThinPartHint3 {
            get {
                return ResourceManager.GetString("ID_HexDomOnThinPartHint3", resourceCulture);
            }
        }
        
        internal static string ID_HexDomOnThinPartWarning {
            get {
                return ResourceManager.GetString("ID_HexDomOnThinPartWarning", resourceCulture);
            }
        }
        
        internal static string ID_ICEMTETRA_DISABLED_WARNING {
            get {
                return ResourceManager.GetString("ID_ICEMTETRA_DISABLED_WARNING", resourceCulture);
            }
        }
        
        internal static string ID_IGNORED_MAPPED_MESHING {
            get {
                return ResourceManager.GetString("ID_IGNORED_MAPPED_MESHING", resourceCulture);
            }
        }
        
        internal static string ID_InitializingMMS {
            get {
                return ResourceManager.GetString("ID_InitializingMMS", resourceCulture);
            }
        }
        
        internal static string ID_InterruptSolutionFeedback {
            get {
                return ResourceManager.GetString("ID_InterruptSolutionFeedback", resourceCulture);
            }
        }
        
        internal static string ID_Iteration {
            get {
                return ResourceManager.GetString("ID_Iteration", resourceCulture);
            }
        }
        
        internal static string ID_kprCalculateCrossField {
            get {
                return ResourceManager.GetString("ID_kprCalculateCrossField", resourceCulture);
            }
        }
        
        internal static string ID_kprCMND_AMESH {
            get {
                return ResourceManager.GetString("ID_kprCMND_AMESH", resourceCulture);
            }
        }
        
        internal static string ID_kprCMND_FVMESH {
            get {
                return ResourceManager.GetString("ID_kprCMND_FVMESH", resourceCulture);
            }
        }
        
        internal static string ID_kprCMND_HEXTOTET {
            get {
                return ResourceManager.GetString("ID_kprCMND_HEXTOTET", resourceCulture);
            }
        }
        
        internal static string ID_kprCMND_MAPVMESH {
            get {
                return ResourceManager.GetString("ID_kprCMND_MAPVMESH", resourceCulture);
            }
        }
        
        internal static string ID_kprCMND_MORPH {
            get {
                return ResourceManager.GetString("ID_kprCMND_MORPH", resourceCulture);
            }
        }
        
        internal static string ID_kprCMND_QMORPH {
            get {
                return ResourceManager.GetString("ID_kprCMND_QMORPH", resourceCulture);
            }
        }
        
        internal static string ID_kprCMND_REFINE {
            get {
                return ResourceManager.GetString("ID_kprCMND_REFINE", resourceCulture);
            }
        }
        
        internal static string ID_kprCMND_SMRTSIZE {
            get {
                return ResourceManager.GetString("ID_kprCMND_SMRTSIZE", resourceCulture);
            }
        }
        
        internal static string ID_kprCMND_TETPLG {
            get {
                return ResourceManager.GetString("ID_kprCMND_TETPLG", resourceCulture);
            }
        }
        
        internal static string ID_kprCMND_TETSHLO {
            get {
                return ResourceManager.GetString("ID_kprCMND_TETSHLO", resourceCulture);
            }
        }
        
        internal static string ID_kprCMND_TIMP {
            get {
                return ResourceManager.GetString("ID_kprCMND_TIMP", resourceCulture);
            }
        }
        
        internal static string ID_kprCMND_VIMP {
            get {
                return ResourceManager.GetString("ID_kprCMND_VIMP", resourceCulture);
            }
        }
        
        internal static string ID_kprCMND_VMORPH {
            get {
                return ResourceManager.GetString("ID_kprCMND_VMORPH", resourceCulture);
            }
        }
        
        internal static string ID_kprCMND_VSWEEP {
            get {
                return ResourceManager.GetString("ID_kprCMND_VSWEEP", resourceCulture);
            }
        }
        
        internal static string ID_kprCMND_VSWEEP2 {
            get {
                return ResourceManager.GetString("ID_kprCMND_VSWEEP2", resourceCulture);
            }
        }
        
        internal static string ID_kprCreateSizeFunction {
            get {
                return ResourceManager.GetString("ID_kprCreateSizeFunction", resourceCulture);
            }
        }
        
        internal static string ID_kprFacePostProcessing {
            get {
                return ResourceManager.GetString("ID_kprFacePostProcessing", resourceCulture);
            }
        }
        
        internal static string ID_kprFinished {
            get {
                return ResourceManager.GetString("ID_kprFinished", resourceCulture);
            }
        }
        
        internal static string ID_kprFinishedSheets {
            get {
                return ResourceManager.GetString("ID_kprFinishedSheets", resourceCulture);
            }
        }
        
        internal static string ID_kprFinishedSolids {
            get {
                return ResourceManager.GetString("ID_kprFinishedSolids", resourceCulture);
            }
        }
        
        internal static string ID_kprFinishedWires {
            get {
                return ResourceManager.GetString("ID_kprFinishedWires", resourceCulture);
            }
        }
        
        internal static string ID_kprMeshBoundaryLayers {
            get {
                return ResourceManager.GetString("ID_kprMeshBoundaryLayers", resourceCulture);
            }
        }
        
        internal static string ID_kprMeshConnectionFinalize {
            get {
                return ResourceManager.GetString("ID_kprMeshConnectionFinalize", resourceCulture);
            }
        }
        
        internal static string ID_kprMeshConnectionInitialize {
            get {
                return ResourceManager.GetString("ID_kprMeshConnectionInitialize", resourceCulture);
            }
        }
        
        internal static string ID_kprMeshDataConvertEdge {
            get {
                return ResourceManager.GetString("ID_kprMeshDataConvertEdge", resourceCulture);
            }
        }
        
        internal static string ID_kprMeshDataConvertFace {
            get {
                return ResourceManager.GetString("ID_kprMeshDataConvertFace", resourceCulture);
            }
        }
        
        internal static string ID_kprMeshDataConvertPart {
            get {
                return ResourceManager.GetString("ID_kprMeshDataConvertPart", resourceCulture);
            }
        }
        
        internal static string ID_kprMeshDataConvertSolid {
            get {
                return ResourceManager.GetString("ID_kprMeshDataConvertSolid", resourceCulture);
            }
        }
        
        internal static string ID_kprMeshDataConvertVertex {
            get {
                return ResourceManager.GetString("ID_kprMeshDataConvertVertex", resourceCulture);
            }
        }
        
        internal static string ID_kprMeshDefeatureFace {
            get {
                return ResourceManager.GetString("ID_kprMeshDefeatureFace", resourceCulture);
            }
        }
        
        internal static string ID_kprMeshInitSizerNonSweptFaces {
            get {
                return ResourceManager.GetString("ID_kprMeshInitSizerNonSweptFaces", resourceCulture);
            }
        }
        
        internal static string ID_kprMeshPostProcessing {
            get {
                return ResourceManager.GetString("ID_kprMeshPostProcessing", resourceCulture);
            }
        }
        
        internal static string ID_kprMeshPreProcessing {
            get {
                return ResourceManager.GetString("ID_kprMeshPreProcessing", resourceCulture);
            }
        }
        
        internal static string ID_kprMeshSheetBodies {
            get {
                return ResourceManager.GetString("ID_kprMeshSheetBodies", resourceCulture);
            }
        }
        
        internal static string ID_kprMeshSolidBodies {
            get {
                return ResourceManager.GetString("ID_kprMeshSolidBodies", resourceCulture);
            }
        }
        
        internal static string ID_kprMeshSweepEdges {
            get {
                return ResourceManager.GetString("ID_kprMeshSweepEdges", resourceCulture);
            }
        }
        
        internal static string ID_kprMeshSweepFace {
            get {
                return ResourceManager.GetString("ID_kprMeshSweepFace", resourceCulture);
            }
        }
        
        internal static string ID_kprMeshThinModelState {
            get {
                return ResourceManager.GetString("ID_kprMeshThinModelState", resourceCulture);
            }
        }
        
        internal static string ID_kprMeshWithQuadsForHexDominant {
            get {
                return ResourceManager.GetString("ID_kprMeshWithQuadsForHexDominant", resourceCulture);
            }
        }
        
        internal static string ID_kprPreRefine {
            get {
                return ResourceManager.GetString("ID_kprPreRefine", resourceCulture);
            }
        }
        
        internal static string ID_kprPreRefineCleanup {
            get {
                return ResourceManager.GetString("ID_kprPreRefineCleanup", resourceCulture);
            }
        }
        
        internal static string ID_kprShowPartialMesh {
            get {
                return ResourceManager.GetString("ID_kprShowPartialMesh", resourceCulture);
            }
        }
        
        internal static string ID_kprStage0 {
            get {
                return ResourceManager.GetString("ID_kprStage0", resourceCulture);
            }
        }
        
        internal static string ID_kprTraverseCalculation1 {
            get {
                return ResourceManager.GetString("ID_kprTraverseCalculation1", resourceCulture);
            }
        }
        
        internal static string ID_kprTraverseCalculation2 {
            get {
                return ResourceManager.GetString("ID_kprTraverseCalculation2", resourceCulture);
            }
        }
        
        internal static string ID_kprVolumeMeshing {
            get {
                return ResourceManager.GetString("ID_kprVolumeMeshing", resourceCulture);
            }
        }
        
        internal static string ID_kprVolumePreparation {
            get {
                return ResourceManager.GetString("ID_kprVolumePreparation", resourceCulture);
            }
        }
        
        internal static string ID_Load {
            get {
                return ResourceManager.GetString("ID_Load", resourceCulture);
            }
        }
        
        internal static string ID_MappingExtrapolateOutsideLimit {
            get {
                return ResourceManager.GetString("ID_MappingExtrapolateOutsideLimit", resourceCulture);
            }
        }
        
        internal static string ID_MappingMaximumDistanceGrowthWarning {
            get {
                return ResourceManager.GetString("ID_MappingMaximumDistanceGrowthWarning", resourceCulture);
            }
        }
        
        internal static string ID_MappingSourceMeshContainsShellsAndSolidsSurface {
            get {
                return ResourceManager.GetString("ID_MappingSourceMeshContainsShellsAndSolidsSurface", resourceCulture);
            }
        }
        
        internal static string ID_MappingSourceSurfaceNoShells {
            get {
                return ResourceManager.GetString("ID_MappingSourceSurfaceNoShells", resourceCulture);
            }
        }
        
        internal static string ID_Mesh_AssemblyMeshing_AutomaticInflation_Warning {
            get {
                return ResourceManager.GetString("ID_Mesh_AssemblyMeshing_AutomaticInflation_Warning", resourceCulture);
            }
        }
        
        internal static string ID_MESH_DefeatureEdgeWithLocalMinControl {
            get {
                return ResourceManager.GetString("ID_MESH_DefeatureEdgeWithLocalMinControl", resourceCulture);
            }
        }
        
        internal static string ID_MESH_DefTolFixedButLessThanSize {
            get {
                return ResourceManager.GetString("ID_MESH_DefTolFixedButLessThanSize", resourceCulture);
            }
        }
        
        internal static string ID_MESH_DefTolLargeThanSize {
            get {
                return ResourceManager.GetString("ID_MESH_DefTolLargeThanSize", resourceCulture);
            }
        }
        
        internal static string ID_MESH_DefTolModified {
            get {
                return ResourceManager.GetString("ID_MESH_DefTolModified", resourceCulture);
            }
        }
        
        internal static string ID_Mesh_InflationAlgorithm_Warning {
            get {
                return ResourceManager.GetString("ID_Mesh_InflationAlgorithm_Warning", resourceCulture);
            }
        }
        
        internal static string ID_MESH_LIC_CHECKIN_FAIL {
            get {
                return ResourceManager.GetString("ID_MESH_LIC_CHECKIN_FAIL", resourceCulture);
            }
        }
        
        internal static string ID_MESH_LIC_CHECKOUT_FAIL {
            get {
                return ResourceManager.GetString("ID_MESH_LIC_CHECKOUT_FAIL", resourceCulture);
            }
        }
        
        internal static string ID_MESH_LIC_INIT_FAIL {
            get {
                return ResourceManager.GetString("ID_MESH_LIC_INIT_FAIL", resourceCulture);
            }
        }
        
        internal static string ID_Mesh_MixMidNodes_Warning {
            get {
                return ResourceManager.GetString("ID_Mesh_MixMidNodes_Warning", resourceCulture);
            }
        }
        
        internal static string ID_Mesh_MixMidNodesMZ_Warning {
            get {
                return ResourceManager.GetString("ID_Mesh_MixMidNodesMZ_Warning", resourceCulture);
            }
        }
        
        internal static string ID_Mesh_MixModelAutoInflation_Warning {
            get {
                return ResourceManager.GetString("ID_Mesh_MixModelAutoInflation_Warning", resourceCulture);
            }
        }
        
        internal static string ID_Mesh_PinchOnSweepMZ_Warning {
            get {
                return ResourceManager.GetString("ID_Mesh_PinchOnSweepMZ_Warning", resourceCulture);
            }
        }
        
        internal static string ID_Mesh_SymetryMultizone_Warning {
            get {
                return ResourceManager.GetString("ID_Mesh_SymetryMultizone_Warning", resourceCulture);
            }
        }
        
        internal static string ID_MeshCouldNotBeResumedForLayeredSolids {
            get {
                return ResourceManager.GetString("ID_MeshCouldNotBeResumedForLayeredSolids", resourceCulture);
            }
        }
        
        internal static string ID_MESHED_BODIES_FAILED_ELAPSED {
            get {
                return ResourceManager.GetString("ID_MESHED_BODIES_FAILED_ELAPSED", resourceCulture);
            }
        }
        
        internal static string ID_MESHED_BODIES_NEEDS_FIXED {
            get {
                return ResourceManager.GetString("ID_MESHED_BODIES_NEEDS_FIXED", resourceCulture);
            }
        }
        
        internal static string ID_MESHED_BODIES_STILL_NEEDS_FIXED {
            get {
                return ResourceManager.GetString("ID_MESHED_BODIES_STILL_NEEDS_FIXED", resourceCulture);
            }
        }
        
        internal static string ID_MESHED_BODIES_SUCCESS_ELAPSED {
            get {
                return ResourceManager.GetString("ID_MESHED_BODIES_SUCCESS_ELAPSED", resourceCulture);
            }
        }
        
        internal static string ID_MESHED_BODY_NEEDS_FIXED {
            get {
                return ResourceManager.GetString("ID_MESHED_BODY_NEEDS_FIXED", resourceCulture);
            }
        }
        
        internal static string ID_MESHED_BODY_STILL_NEEDS_FIXED {
            get {
                return ResourceManager.GetString("ID_MESHED_BODY_STILL_NEEDS_FIXED", resourceCulture);
            }
        }
        
        internal static string ID_MESHED_BODY_SUCCESS_ELAPSED {
            get {
                return ResourceManager.GetString("ID_MESHED_BODY_SUCCESS_ELAPSED", resourceCulture);
            }
        }
        
        internal static string ID_MESHED_FACE_NEEDS_FIXED {
            get {
                return ResourceManager.GetString("ID_MESHED_FACE_NEEDS_FIXED", resourceCulture);
            }
        }
        
        internal static string ID_MESHED_FACE_STILL_NEEDS_FIXED {
            get {
                return ResourceManager.GetString("ID_MESHED_FACE_STILL_NEEDS_FIXED", resourceCulture);
            }
        }
        
        internal static string ID_MESHED_FACE_SUCCESS_ELAPSED {
            get {
                return ResourceManager.GetString("ID_MESHED_FACE_SUCCESS_ELAPSED", resourceCulture);
            }
        }
        
        internal static string ID_MESHED_FACES_FAILED_ELAPSED {
            get {
                return ResourceManager.GetString("ID_MESHED_FACES_FAILED_ELAPSED", resourceCulture);
            }
        }
        
        internal static string ID_MESHED_FACES_NEEDS_FIXED {
            get {
                return ResourceManager.GetString("ID_MESHED_FACES_NEEDS_FIXED", resourceCulture);
            }
        }
        
        internal static string ID_MESHED_FACES_STILL_NEEDS_FIXED {
            get {
                return ResourceManager.GetString("ID_MESHED_FACES_STILL_NEEDS_FIXED", resourceCulture);
            }
        }
        
        internal static string ID_MESHED_FACES_SUCCESS_ELAPSED {
            get {
                return ResourceManager.GetString("ID_MESHED_FACES_SUCCESS_ELAPSED", resourceCulture);
            }
        }
        
        internal static string ID_MesherFileIO_Write_Error {
            get {
                return ResourceManager.GetString("ID_MesherFileIO_Write_Error", resourceCulture);
            }
        }
        
        internal static string ID_MeshImportFailed {
            get {
                return ResourceManager.GetString("ID_MeshImportFailed", resourceCulture);
            }
        }
        
        internal static string ID_MeshMappedFaceControlOnPinch {
            get {
                return ResourceManager.GetString("ID_MeshMappedFaceControlOnPinch", resourceCulture);
            }
        }
        
        internal static string ID_MeshMatchControl {
            get {
                return ResourceManager.GetString("ID_MeshMatchControl", resourceCulture);
            }
        }
        
        internal static string ID_MeshMatchControlError0 {
            get {
                return ResourceManager.GetString("ID_MeshMatchControlError0", resourceCulture);
            }
        }
        
        internal static string ID_MeshMatchControlError1 {
            get {
                return ResourceManager.GetString("ID_MeshMatchControlError1", resourceCulture);
            }
        }
        
        internal static string ID_MeshMatchControlError2 {
            get {
                return ResourceManager.GetString("ID_MeshMatchControlError2", resourceCulture);
            }
        }
        
        internal static string ID_MeshMatchControlError3 {
            get {
                return ResourceManager.GetString("ID_MeshMatchControlError3", resourceCulture);
            }
        }
        
        internal static string ID_MeshMatchControlOnPinch {
            get {
                return ResourceManager.GetString("ID_MeshMatchControlOnPinch", resourceCulture);
            }
        }
        
        internal static string ID_MeshMatchMixedOrder {
            get {
                return ResourceManager.GetString("ID_MeshMatchMixedOrder", resourceCulture);
            }
        }
        
        internal static string ID_MeshMetric {
            get {
                return ResourceManager.GetString("ID_MeshMetric", resourceCulture);
            }
        }
        
        internal static string ID_MeshPart {
            get {
                return ResourceManager.GetString("ID_MeshPart", resourceCulture);
            }
        }
        
        internal static string ID_MeshProgress {
            get {
                return ResourceManager.GetString("ID_MeshProgress", resourceCulture);
            }
        }
        
        internal static string ID_MeshResumedEnsureConsistency {
            get {
                return ResourceManager.GetString("ID_MeshResumedEnsureConsistency", resourceCulture);
            }
        }
        
        internal static string ID_MeshResumedForLayeredSolids {
            get {
                return ResourceManager.GetString("ID_MeshResumedForLayeredSolids", resourceCulture);
            }
        }
        
        internal static string ID_MeshSizeControlScopeInvalid {
            get {
                return ResourceManager.GetString("ID_MeshSizeControlScopeInvalid", resourceCulture);
            }
        }
        
        internal static string ID_MissingTessellationWarning {
            get {
                return ResourceManager.GetString("ID_MissingTessellationWarning", resourceCulture);
            }
        }
        
        internal static string ID_MMS_bad_quality_morphing_Failed_remesh {
            get {
                return ResourceManager.GetString("ID_MMS_bad_quality_morphing_Failed_remesh", resourceCulture);
            }
        }
        
        internal static string ID_MMS_Initialization_Crashed {
            get {
                return ResourceManager.GetString("ID_MMS_Initialization_Crashed", resourceCulture);
            }
        }
        
        internal static string ID_MMS_Initialization_Failed {
            get {
                return ResourceManager.GetString("ID_MMS_Initialization_Failed", resourceCulture);
            }
        }
        
        internal static string ID_MMS_morphing_Failed_remesh {
            get {
                return ResourceManager.GetString("ID_MMS_morphing_Failed_remesh", resourceCulture);
            }
        }
        
        internal static string ID_MMS_not_isotopology_morphing_Failed_remesh {
            get {
                return ResourceManager.GetString("ID_MMS_not_isotopology_morphing_Failed_remesh", resourceCulture);
            }
        }
        
        internal static string ID_MorphingErrorIsoTopology {
            get {
                return ResourceManager.GetString("ID_MorphingErrorIsoTopology", resourceCulture);
            }
        }
        
        internal static string ID_MorphingErrorShapeCheck {
            get {
                return ResourceManager.GetString("ID_MorphingErrorShapeCheck", resourceCulture);
            }
        }
        
        internal static string ID_MorphingTheMesh {
            get {
                return ResourceManager.GetString("ID_MorphingTheMesh", resourceCulture);
            }
        }
        
        internal static string ID_Msg_ClearMesh_RecordingStop {
            get {
                return ResourceManager.GetString("ID_Msg_ClearMesh_RecordingStop", resourceCulture);
            }
        }
        
        internal static string ID_Msg_MesherFail_RecordingStop {
            get {
                return ResourceManager.GetString("ID_Msg_MesherFail_RecordingStop", resourceCulture);
            }
        }
        
        internal static string ID_Msg_RecordingStop {
            get {
                return ResourceManager.GetString("ID_Msg_RecordingStop", resourceCulture);
            }
        }
        
        internal static string ID_MULTI_MATCHING_PERIODIC_ZONES_FLUENT_MESH_EXPORT_ERROR {
            get {
                return ResourceManager.GetString("ID_MULTI_MATCHING_PERIODIC_ZONES_FLUENT_MESH_EXPORT_ERROR", resourceCulture);
            }
        }
        
        internal static string ID_NamedSelectionPhaseMigration {
            get {
                return ResourceManager.GetString("ID_NamedSelectionPhaseMigration", resourceCulture);
            }
        }
        
        internal static string ID_No {
            get {
                return ResourceManager.GetString("ID_No", resourceCulture);
            }
        }
        
        internal static string ID_NoCutCellOnMechanical {
            get {
                return ResourceManager.GetString("ID_NoCutCellOnMechanical", resourceCulture);
            }
        }
        
        internal static string ID_Node {
            get {
                return ResourceManager.GetString("ID_Node", resourceCulture);
            }
        }
        
        internal static string ID_NON_MATCHING_PERIODIC_NODES_FLUENT_MESH_EXPORT_ERROR {
            get {
                return ResourceManager.GetString("ID_NON_MATCHING_PERIODIC_NODES_FLUENT_MESH_EXPORT_ERROR", resourceCulture);
            }
        }
        
        internal static string ID_NONCONFORMAL_INTERIOR_FACES_FLUENT_MESH_EXPORT_ERROR {
            get {
                return ResourceManager.GetString("ID_NONCONFORMAL_INTERIOR_FACES_FLUENT_MESH_EXPORT_ERROR", resourceCulture);
            }
        }
        
        internal static string ID_OverallProgress {
            get {
                return ResourceManager.GetString("ID_OverallProgress", resourceCulture);
            }
        }
        
        internal static string ID_Parallel_Meshing_Done {
            get {
                return ResourceManager.GetString("ID_Parallel_Meshing_Done", resourceCulture);
            }
        }
        
        internal static string ID_Parallel_Meshing_Failed {
            get {
                return ResourceManager.GetString("ID_Parallel_Meshing_Failed", resourceCulture);
            }
        }
        
        internal static string ID_Parallel_Meshing_Initialize {
            get {
                return ResourceManager.GetString("ID_Parallel_Meshing_Initialize", resourceCulture);
            }
        }
        
        internal static string ID_Parallel_Meshing_Initialize_Threads {
            get {
                return ResourceManager.GetString("ID_Parallel_Meshing_Initialize_Threads", resourceCulture);
            }
        }
        
        internal static string ID_Parallel_Meshing_Instancing {
            get {
                return ResourceManager.GetString("ID_Parallel_Meshing_Instancing", resourceCulture);
            }
        }
        
        internal static string ID_Parallel_Meshing_Interrupted {
            get {
                return ResourceManager.GetString("ID_Parallel_Meshing_Interrupted", resourceCulture);
            }
        }
        
        internal static string ID_Parallel_Meshing_Meshing {
            get {
                return ResourceManager.GetString("ID_Parallel_Meshing_Meshing", resourceCulture);
            }
        }
        
        internal static string ID_Parallel_Meshing_Post_Processing {
            get {
                return ResourceManager.GetString("ID_Parallel_Meshing_Post_Processing", resourceCulture);
            }
        }
        
        internal static string ID_Parallel_Meshing_Progress {
            get {
                return ResourceManager.GetString("ID_Parallel_Meshing_Progress", resourceCulture);
            }
        }
        
        internal static string ID_PassDeformedGeometryMorpher {
            get {
                return ResourceManager.GetString("ID_PassDeformedGeometryMorpher", resourceCulture);
            }
        }
        
        internal static string ID_PINCH_AT_VERTEX_ONLY {
            get {
                return ResourceManager.GetString("ID_PINCH_AT_VERTEX_ONLY", resourceCulture);
            }
        }
        
        internal static string ID_PINCH_CAUSE_MESH_FAIL {
            get {
                return ResourceManager.GetString("ID_PINCH_CAUSE_MESH_FAIL", resourceCulture);
            }
        }
        
        internal static string ID_PINCH_CAUSE_OVERLAPPED_MESH {
            get {
                return ResourceManager.GetString("ID_PINCH_CAUSE_OVERLAPPED_MESH", resourceCulture);
            }
        }
        
        internal static string ID_PINCH_CAUSE_QUADMESH_FAIL {
            get {
                return ResourceManager.GetString("ID_PINCH_CAUSE_QUADMESH_FAIL", resourceCulture);
            }
        }
        
        internal static string ID_PINCH_HARD_POINT {
            get {
                return ResourceManager.GetString("ID_PINCH_HARD_POINT", resourceCulture);
            }
        }
        
        internal static string ID_PINCH_WITH_PARTIAL_EDGE {
            get {
                return ResourceManager.GetString("ID_PINCH_WITH_PARTIAL_EDGE", resourceCulture);
            }
        }
        
        internal static string ID_POLYFLOW_EXPORT_WARNING_MESH_NOT_UPDATED {
            get {
                return ResourceManager.GetString("ID_POLYFLOW_EXPORT_WARNING_MESH_NOT_UPDATED", resourceCulture);
            }
        }
        
        internal static string ID_POST_CONNECTION_CONNECTINGMESH_PROGRESS {
            get {
                return ResourceManager.GetString("ID_POST_CONNECTION_CONNECTINGMESH_PROGRESS", resourceCulture);
            }
        }
        
        internal static string ID_POST_CONNECTION_INIT_INPUTS {
            get {
                return ResourceManager.GetString("ID_POST_CONNECTION_INIT_INPUTS", resourceCulture);
            }
        }
        
        internal static string ID_POST_CONNECTION_INITIALIZE {
            get {
                return ResourceManager.GetString("ID_POST_CONNECTION_INITIALIZE", resourceCulture);
            }
        }
        
        internal static string ID_POST_CONNECTION_NOBASEMESH {
            get {
                return ResourceManager.GetString("ID_POST_CONNECTION_NOBASEMESH", resourceCulture);
            }
        }
        
        internal static string ID_POST_CONNECTION_NODEMERGE_FAIL {
            get {
                return ResourceManager.GetString("ID_POST_CONNECTION_NODEMERGE_FAIL", resourceCulture);
            }
        }
        
        internal static string ID_POST_CONNECTION_NODEMERGE_LARGETOL {
            get {
                return ResourceManager.GetString("ID_POST_CONNECTION_NODEMERGE_LARGETOL", resourceCulture);
            }
        }
        
        internal static string ID_POST_CONNECTION_NODEMERGE_PROGRESS {
            get {
                return ResourceManager.GetString("ID_POST_CONNECTION_NODEMERGE_PROGRESS", resourceCulture);
            }
        }
    }
}
