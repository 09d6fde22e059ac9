namespace LorlaLin.Properties {
    internal partial class Resources {

        internal static string GEN_UNUSED_EDGE {
            get {
                return ResourceManager.GetString("GEN_UNUSED_EDGE", resourceCulture);
            }
        }

        internal static string GEN_UNUSED_NODE {
            get {
                return ResourceManager.GetString("GEN_UNUSED_NODE", resourceCulture);
            }
        }

        internal static string HDPOINTS_CANT_INSERT {
            get {
                return ResourceManager.GetString("HDPOINTS_CANT_INSERT", resourceCulture);
            }
        }

        internal static string HDPOINTS_CANT_INSERT_FACE {
            get {
                return ResourceManager.GetString("HDPOINTS_CANT_INSERT_FACE", resourceCulture);
            }
        }

        internal static string HDPOINTS_CANT_INSERT_VERTEX {
            get {
                return ResourceManager.GetString("HDPOINTS_CANT_INSERT_VERTEX", resourceCulture);
            }
        }

        internal static string HDPOINTS_UNKNOWN_ERROR {
            get {
                return ResourceManager.GetString("HDPOINTS_UNKNOWN_ERROR", resourceCulture);
            }
        }

        internal static string HDPTS_BAD_NODE_ID {
            get {
                return ResourceManager.GetString("HDPTS_BAD_NODE_ID", resourceCulture);
            }
        }

        internal static string HDPTS_FACE_ERROR_GENERIC {
            get {
                return ResourceManager.GetString("HDPTS_FACE_ERROR_GENERIC", resourceCulture);
            }
        }
        
        internal static string HEX_TO_TET_CAN_NOT_SPLIT_HEX {
            get {
                return ResourceManager.GetString("HEX_TO_TET_CAN_NOT_SPLIT_HEX", resourceCulture);
            }
        }
        
        internal static string HTT_CANT_MAKE_PYRAMID {
            get {
                return ResourceManager.GetString("HTT_CANT_MAKE_PYRAMID", resourceCulture);
            }
        }

        internal static string HTT_ERROR_IMPROVING_elementS {
            get {
                return ResourceManager.GetString("HTT_ERROR_IMPROVING_elementS", resourceCulture);
            }
        }

        internal static string HTT_USER_ABORT {
            get {
                return ResourceManager.GetString("HTT_USER_ABORT", resourceCulture);
            }
        }

        internal static string ID_3D_PRE_INFLATION_WITH_HARDPOINT {
            get {
                return ResourceManager.GetString("ID_3D_PRE_INFLATION_WITH_HARDPOINT", resourceCulture);
            }
        }

        internal static string ID_AdvancedSizeFunction {
            get {
                return ResourceManager.GetString("ID_AdvancedSizeFunction", resourceCulture);
            }
        }

        internal static string ID_AdvancedSizeFunction_IGOR_SOFT_SIZE {
            get {
                return ResourceManager.GetString("ID_AdvancedSizeFunction_IGOR_SOFT_SIZE", resourceCulture);
            }
        }

        internal static string ID_ASM_WITH_VIRTUAL_TOPOLOGY_WARNING {
            get {
                return ResourceManager.GetString("ID_ASM_WITH_VIRTUAL_TOPOLOGY_WARNING", resourceCulture);
            }
        }

        internal static string ID_Assem_AutoInflate_NoFluids {
            get {
                return ResourceManager.GetString("ID_Assem_AutoInflate_NoFluids", resourceCulture);
            }
        }

        internal static string ID_ASSEMBLYMESH_INFLATION_IGNORED_ON_BAFFLES {
            get {
                return ResourceManager.GetString("ID_ASSEMBLYMESH_INFLATION_IGNORED_ON_BAFFLES", resourceCulture);
            }
        }

        internal static string ID_Attempt {
            get {
                return ResourceManager.GetString("ID_Attempt", resourceCulture);
            }
        }

        internal static string ID_Attribute {
            get {
                return ResourceManager.GetString("ID_Attribute", resourceCulture);
            }
        }

        internal static string ID_Auto {
            get {
                return ResourceManager.GetString("ID_Auto", resourceCulture);
            }
        }

        internal static string ID_AUTO_CORRECTED_ZONE_TYPE_PERIODIC_TO_WALL_FLUENT_MESH_EXPORT_INFO {
            get {
                return ResourceManager.GetString("ID_AUTO_CORRECTED_ZONE_TYPE_PERIODIC_TO_WALL_FLUENT_MESH_EXPORT_INFO", resourceCulture);
            }
        }

        internal static string ID_AutoblockerWithVirtualCellError {
            get {
                return ResourceManager.GetString("ID_AutoblockerWithVirtualCellError", resourceCulture);
            }
        }

        internal static string ID_AUTOEXTRACTED_BOUNDARY_FACES_FLUENT_MESH_EXPORT_WARNING {
            get {
                return ResourceManager.GetString("ID_AUTOEXTRACTED_BOUNDARY_FACES_FLUENT_MESH_EXPORT_WARNING", resourceCulture);
            }
        }

        internal static string ID_AutoPinch {
            get {
                return ResourceManager.GetString("ID_AutoPinch", resourceCulture);
            }
        }

        internal static string ID_AutoPinch_NO_THICKNESS {
            get {
                return ResourceManager.GetString("ID_AutoPinch_NO_THICKNESS", resourceCulture);
            }
        }

        internal static string ID_AutoPinch_NO_TOL {
            get {
                return ResourceManager.GetString("ID_AutoPinch_NO_TOL", resourceCulture);
            }
        }

        internal static string ID_BAD_CYCLIC_CONTACT_REGIONS_FLUENT_MESH_EXPORT_ERROR {
            get {
                return ResourceManager.GetString("ID_BAD_CYCLIC_CONTACT_REGIONS_FLUENT_MESH_EXPORT_ERROR", resourceCulture);
            }
        }

        internal static string ID_Body {
            get {
                return ResourceManager.GetString("ID_Body", resourceCulture);
            }
        }

        internal static string ID_BODYBYBODY_MESHING_INFO {
            get {
                return ResourceManager.GetString("ID_BODYBYBODY_MESHING_INFO", resourceCulture);
            }
        }

        internal static string ID_BOI_PROCESSING_FAILED_WARNING {
            get {
                return ResourceManager.GetString("ID_BOI_PROCESSING_FAILED_WARNING", resourceCulture);
            }
        }

        internal static string ID_By {
            get {
                return ResourceManager.GetString("ID_By", resourceCulture);
            }
        }

        internal static string ID_ByBodies {
            get {
                return ResourceManager.GetString("ID_ByBodies", resourceCulture);
            }
        }

        internal static string ID_ByParts {
            get {
                return ResourceManager.GetString("ID_ByParts", resourceCulture);
            }
        }

        internal static string ID_CallingMMS {
            get {
                return ResourceManager.GetString("ID_CallingMMS", resourceCulture);
            }
        }

        internal static string ID_CleanMMS {
            get {
                return ResourceManager.GetString("ID_CleanMMS", resourceCulture);
            }
        }

        internal static string ID_ClearMeshNoBaseMesh {
            get {
                return ResourceManager.GetString("ID_ClearMeshNoBaseMesh", resourceCulture);
            }
        }

        internal static string ID_ComingBackMMS {
            get {
                return ResourceManager.GetString("ID_ComingBackMMS", resourceCulture);
            }
        }

        internal static string ID_CoordinateSystem {
            get {
                return ResourceManager.GetString("ID_CoordinateSystem", resourceCulture);
            }
        }

        internal static string ID_CorruptIndependentMesh {
            get {
                return ResourceManager.GetString("ID_CorruptIndependentMesh", resourceCulture);
            }
        }

        internal static string ID_CRACK_OUT_SIDE_OF_ANCHORSURFACE {
            get {
                return ResourceManager.GetString("ID_CRACK_OUT_SIDE_OF_ANCHORSURFACE", resourceCulture);
            }
        }

        internal static string ID_CUTCELL_ASSOCIATE_MESH_ERROR {
            get {
                return ResourceManager.GetString("ID_CUTCELL_ASSOCIATE_MESH_ERROR", resourceCulture);
            }
        }

        internal static string ID_CUTCELL_BODY_OF_INFLUENCE_WITH_ELEMENTS_ERROR {
            get {
                return ResourceManager.GetString("ID_CUTCELL_BODY_OF_INFLUENCE_WITH_ELEMENTS_ERROR", resourceCulture);
            }
        }

        internal static string ID_CUTCELL_BODY_WITHOUT_ELEMENTS_ERROR {
            get {
                return ResourceManager.GetString("ID_CUTCELL_BODY_WITHOUT_ELEMENTS_ERROR", resourceCulture);
            }
        }

        internal static string ID_CUTCELL_DISABLED_WARNING {
            get {
                return ResourceManager.GetString("ID_CUTCELL_DISABLED_WARNING", resourceCulture);
            }
        }

        internal static string ID_CUTCELL_DLL_LOAD_ERROR {
            get {
                return ResourceManager.GetString("ID_CUTCELL_DLL_LOAD_ERROR", resourceCulture);
            }
        }

        internal static string ID_CUTCELL_EXPORT_TGRID_APPENDING_TGVARS_FAILED {
            get {
                return ResourceManager.GetString("ID_CUTCELL_EXPORT_TGRID_APPENDING_TGVARS_FAILED", resourceCulture);
            }
        }

        internal static string ID_CUTCELL_EXPORT_TGRID_ERROR {
            get {
                return ResourceManager.GetString("ID_CUTCELL_EXPORT_TGRID_ERROR", resourceCulture);
            }
        }

        internal static string ID_CUTCELL_EXPORT_TGRID_LARGE_NZONES_EXPORTED {
            get {
                return ResourceManager.GetString("ID_CUTCELL_EXPORT_TGRID_LARGE_NZONES_EXPORTED", resourceCulture);
            }
        }

        internal static string ID_CUTCELL_EXPORT_TGRID_MISSING_ENTITIES_FOR_LAYERCONTROLS {
            get {
                return ResourceManager.GetString("ID_CUTCELL_EXPORT_TGRID_MISSING_ENTITIES_FOR_LAYERCONTROLS", resourceCulture);
            }
        }

        internal static string ID_CUTCELL_EXPORT_TGRID_MULTIPLE_NLAYERS {
            get {
                return ResourceManager.GetString("ID_CUTCELL_EXPORT_TGRID_MULTIPLE_NLAYERS", resourceCulture);
            }
        }

        internal static string ID_CUTCELL_GENERIC_ERROR {
            get {
                return ResourceManager.GetString("ID_CUTCELL_GENERIC_ERROR", resourceCulture);
            }
        }

        internal static string ID_CUTCELL_GEOMETRY_TESSELLATION_REFINEMENT_GEOMETRY_TOLERANCE_LARGER_THAN_REQUIRED_DEVIATION_TOLERANCE {
            get {
                return ResourceManager.GetString("ID_CUTCELL_GEOMETRY_TESSELLATION_REFINEMENT_GEOMETRY_TOLERANCE_LARGER_THAN_REQUIRED_D" +
                        "EVIATION_TOLERANCE", resourceCulture);
            }
        }

        internal static string ID_CUTCELL_IGNORED_SHAREDFACES_FOR_LAYERCONTROLS {
            get {
                return ResourceManager.GetString("ID_CUTCELL_IGNORED_SHAREDFACES_FOR_LAYERCONTROLS", resourceCulture);
            }
        }

        internal static string ID_CUTCELL_IGNORED_SHEETFACES_FOR_LAYERCONTROLS {
            get {
                return ResourceManager.GetString("ID_CUTCELL_IGNORED_SHEETFACES_FOR_LAYERCONTROLS", resourceCulture);
            }
        }

        internal static string ID_CUTCELL_INFLATION_FAILURE_WARNING {
            get {
                return ResourceManager.GetString("ID_CUTCELL_INFLATION_FAILURE_WARNING", resourceCulture);
            }
        }

        internal static string ID_CUTCELL_INITIAL_CELL_COUNT_EXCEEDED_LIMIT_ERROR {
            get {
                return ResourceManager.GetString("ID_CUTCELL_INITIAL_CELL_COUNT_EXCEEDED_LIMIT_ERROR", resourceCulture);
            }
        }

        internal static string ID_CUTCELL_LEAKAGE_ERROR {
            get {
                return ResourceManager.GetString("ID_CUTCELL_LEAKAGE_ERROR", resourceCulture);
            }
        }

        internal static string ID_CUTCELL_MASTER_BODY_WITH_NO_ELEMENTS_ERROR {
            get {
                return ResourceManager.GetString("ID_CUTCELL_MASTER_BODY_WITH_NO_ELEMENTS_ERROR", resourceCulture);
            }
        }

        internal static string ID_CUTCELL_MAX_SIZE_ADJUSTED {
            get {
                return ResourceManager.GetString("ID_CUTCELL_MAX_SIZE_ADJUSTED", resourceCulture);
            }
        }

        internal static string ID_CUTCELL_MESH_EXPORT_ACMO_ERROR {
            get {
                return ResourceManager.GetString("ID_CUTCELL_MESH_EXPORT_ACMO_ERROR", resourceCulture);
            }
        }

        internal static string ID_CUTCELL_MESH_IMPORT_ACMO_ERROR {
            get {
                return ResourceManager.GetString("ID_CUTCELL_MESH_IMPORT_ACMO_ERROR", resourceCulture);
            }
        }

        internal static string ID_CUTCELL_MESH_WITH_BAD_PARENTCHILDFACES {
            get {
                return ResourceManager.GetString("ID_CUTCELL_MESH_WITH_BAD_PARENTCHILDFACES", resourceCulture);
            }
        }

        internal static string ID_CUTCELL_MESHINGCONTROLS_IMPORT_WORKBENCH_ERROR {
            get {
                return ResourceManager.GetString("ID_CUTCELL_MESHINGCONTROLS_IMPORT_WORKBENCH_ERROR", resourceCulture);
            }
        }

        internal static string ID_CUTCELL_MESHINGCONTROLS_IMPORT_WORKBENCH_INCONSISTENT_MINSIZE_WARNING {
            get {
                return ResourceManager.GetString("ID_CUTCELL_MESHINGCONTROLS_IMPORT_WORKBENCH_INCONSISTENT_MINSIZE_WARNING", resourceCulture);
            }
        }

        internal static string ID_CUTCELL_MESHINGMODEL_IMPORT_PARTMGR_ERROR {
            get {
                return ResourceManager.GetString("ID_CUTCELL_MESHINGMODEL_IMPORT_PARTMGR_ERROR", resourceCulture);
            }
        }

        internal static string ID_CUTCELL_MULTIBODY_PART_INTERFACE_GEOMETRY_CAPTURE_WARNING {
            get {
                return ResourceManager.GetString("ID_CUTCELL_MULTIBODY_PART_INTERFACE_GEOMETRY_CAPTURE_WARNING", resourceCulture);
            }
        }

        internal static string ID_CUTCELL_NAMED_SELECTION_WITHOUT_FACES_WARNING {
            get {
                return ResourceManager.GetString("ID_CUTCELL_NAMED_SELECTION_WITHOUT_FACES_WARNING", resourceCulture);
            }
        }

        internal static string ID_CUTCELL_NO_INFLATION_ON_BODY_WARNING {
            get {
                return ResourceManager.GetString("ID_CUTCELL_NO_INFLATION_ON_BODY_WARNING", resourceCulture);
            }
        }

        internal static string ID_CUTCELL_NO_MASTER_BODY_WITH_ELEMENTS_ERROR {
            get {
                return ResourceManager.GetString("ID_CUTCELL_NO_MASTER_BODY_WITH_ELEMENTS_ERROR", resourceCulture);
            }
        }

        internal static string ID_CUTCELL_SOLID_BODY_WITH_ELEMENTS_WARNING {
            get {
                return ResourceManager.GetString("ID_CUTCELL_SOLID_BODY_WITH_ELEMENTS_WARNING", resourceCulture);
            }
        }

        internal static string ID_CUTCELL_TGRID_RUN_FAILED {
            get {
                return ResourceManager.GetString("ID_CUTCELL_TGRID_RUN_FAILED", resourceCulture);
            }
        }

        internal static string ID_CUTCELL_VIRTUAL_BODY_WITHOUT_ELEMENTS_ERROR {
            get {
                return ResourceManager.GetString("ID_CUTCELL_VIRTUAL_BODY_WITHOUT_ELEMENTS_ERROR", resourceCulture);
            }
        }

        internal static string ID_CUTCELL_VIRTUALBODY_STATUS_CONTROL_WARNING {
            get {
                return ResourceManager.GetString("ID_CUTCELL_VIRTUALBODY_STATUS_CONTROL_WARNING", resourceCulture);
            }
        }

        internal static string ID_Data {
            get {
                return ResourceManager.GetString("ID_Data", resourceCulture);
            }
        }

        internal static string ID_DEFEATURED_EDGE_VERT_ON_PART {
            get {
                return ResourceManager.GetString("ID_DEFEATURED_EDGE_VERT_ON_PART", resourceCulture);
            }
        }

        internal static string ID_DEFEATURED_EDGES_VERT_ON_PART {
            get {
                return ResourceManager.GetString("ID_DEFEATURED_EDGES_VERT_ON_PART", resourceCulture);
            }
        }

        internal static string ID_DEFEATURED_FACE_ON_PART {
            get {
                return ResourceManager.GetString("ID_DEFEATURED_FACE_ON_PART", resourceCulture);
            }
        }

        internal static string ID_DEFEATURED_FACES_ON_PART {
            get {
                return ResourceManager.GetString("ID_DEFEATURED_FACES_ON_PART", resourceCulture);
            }
        }

        internal static string ID_DIFFERENT_NUMBER_LAYERS_ON_ADJACENT_FACES {
            get {
                return ResourceManager.GetString("ID_DIFFERENT_NUMBER_LAYERS_ON_ADJACENT_FACES", resourceCulture);
            }
        }

        internal static string ID_DUPLICATE_NODES_IN_NODE_PAIR_FLUENT_MESH_EXPORT_ERROR {
            get {
                return ResourceManager.GetString("ID_DUPLICATE_NODES_IN_NODE_PAIR_FLUENT_MESH_EXPORT_ERROR", resourceCulture);
            }
        }

        internal static string ID_EBU_EXPORT_ERROR_EMPTY_MESH {
            get {
                return ResourceManager.GetString("ID_EBU_EXPORT_ERROR_EMPTY_MESH", resourceCulture);
            }
        }

        internal static string ID_EDGE_FACE_PINCH_FAIL {
            get {
                return ResourceManager.GetString("ID_EDGE_FACE_PINCH_FAIL", resourceCulture);
            }
        }

        internal static string ID_EDGE_FACE_PINCH_INCOMPLETE {
            get {
                return ResourceManager.GetString("ID_EDGE_FACE_PINCH_INCOMPLETE", resourceCulture);
            }
        }

        internal static string ID_Element {
            get {
                return ResourceManager.GetString("ID_Element", resourceCulture);
            }
        }

        internal static string ID_ElementMetrics {
            get {
                return ResourceManager.GetString("ID_ElementMetrics", resourceCulture);
            }
        }

        internal static string ID_EnhancedModelTransferInvalidMesh_NoElements {
            get {
                return ResourceManager.GetString("ID_EnhancedModelTransferInvalidMesh_NoElements", resourceCulture);
            }
        }

        internal static string ID_ERROR {
            get {
                return ResourceManager.GetString("ID_ERROR", resourceCulture);
            }
        }

        internal static string ID_Error_StartRecording_AssemblyMesh {
            get {
                return ResourceManager.GetString("ID_Error_StartRecording_AssemblyMesh", resourceCulture);
            }
        }

        internal static string ID_Error_StartRecording_AssemblyMesh2 {
            get {
                return ResourceManager.GetString("ID_Error_StartRecording_AssemblyMesh2", resourceCulture);
            }
        }

        internal static string ID_Error_StartRecording_CleanMesh {
            get {
                return ResourceManager.GetString("ID_Error_StartRecording_CleanMesh", resourceCulture);
            }
        }

        internal static string ID_Error_StartRecording_CleanMesh2 {
            get {
                return ResourceManager.GetString("ID_Error_StartRecording_CleanMesh2", resourceCulture);
            }
        }

        internal static string ID_Error_StartRecording_UpdateMesh {
            get {
                return ResourceManager.GetString("ID_Error_StartRecording_UpdateMesh", resourceCulture);
            }
        }

        internal static string ID_Error_Warning_Skip_Topology_Check {
            get {
                return ResourceManager.GetString("ID_Error_Warning_Skip_Topology_Check", resourceCulture);
            }
        }

        internal static string ID_ErrorBadFileOpen {
            get {
                return ResourceManager.GetString("ID_ErrorBadFileOpen", resourceCulture);
            }
        }

        internal static string ID_ErrorBadFileStream {
            get {
                return ResourceManager.GetString("ID_ErrorBadFileStream", resourceCulture);
            }
        }

        internal static string ID_ErrorConvergenceNotMeshRenumbering {
            get {
                return ResourceManager.GetString("ID_ErrorConvergenceNotMeshRenumbering", resourceCulture);
            }
        }

        internal static string ID_ErrorCuteCellMultiPartGeometry_Beta {
            get {
                return ResourceManager.GetString("ID_ErrorCuteCellMultiPartGeometry_Beta", resourceCulture);
            }
        }

        internal static string ID_ErrorFromMesherUnlicensedEditMode {
            get {
                return ResourceManager.GetString("ID_ErrorFromMesherUnlicensedEditMode", resourceCulture);
            }
        }

        internal static string ID_ErrorFromMesherUnlicensedHexDominant {
            get {
                return ResourceManager.GetString("ID_ErrorFromMesherUnlicensedHexDominant", resourceCulture);
            }
        }

        internal static string ID_ErrorFromMesherUnlicensedMeshControls {
            get {
                return ResourceManager.GetString("ID_ErrorFromMesherUnlicensedMeshControls", resourceCulture);
            }
        }

        internal static string ID_ErrorFromMesherUnlicensedSheetParts {
            get {
                return ResourceManager.GetString("ID_ErrorFromMesherUnlicensedSheetParts", resourceCulture);
            }
        }

        internal static string ID_ErrorInTheRunMethodOfMesh2Geometry {
            get {
                return ResourceManager.GetString("ID_ErrorInTheRunMethodOfMesh2Geometry", resourceCulture);
            }
        }

        internal static string ID_ErrorUnlicensedAutoblocker {
            get {
                return ResourceManager.GetString("ID_ErrorUnlicensedAutoblocker", resourceCulture);
            }
        }

        internal static string ID_ErrorUnlicensedBFCART {
            get {
                return ResourceManager.GetString("ID_ErrorUnlicensedBFCART", resourceCulture);
            }
        }

        internal static string ID_ErrorUnlicensedGeneral {
            get {
                return ResourceManager.GetString("ID_ErrorUnlicensedGeneral", resourceCulture);
            }
        }

        internal static string ID_ErrorUnlicensedHexDominant {
            get {
                return ResourceManager.GetString("ID_ErrorUnlicensedHexDominant", resourceCulture);
            }
        }

        internal static string ID_ErrorUnlicensedMappedMeshing {
            get {
                return ResourceManager.GetString("ID_ErrorUnlicensedMappedMeshing", resourceCulture);
            }
        }

        internal static string ID_ErrorUnlicensedMeshControls {
            get {
                return ResourceManager.GetString("ID_ErrorUnlicensedMeshControls", resourceCulture);
            }
        }

        internal static string ID_ErrorUnlicensedRenumberMesh {
            get {
                return ResourceManager.GetString("ID_ErrorUnlicensedRenumberMesh", resourceCulture);
            }
        }

        internal static string ID_ErrorUnlicensedSheetParts {
            get {
                return ResourceManager.GetString("ID_ErrorUnlicensedSheetParts", resourceCulture);
            }
        }

        internal static string ID_ErrorUnlicensedSoftElementSizing {
            get {
                return ResourceManager.GetString("ID_ErrorUnlicensedSoftElementSizing", resourceCulture);
            }
        }

        internal static string ID_ErrorUnlicensedTetra {
            get {
                return ResourceManager.GetString("ID_ErrorUnlicensedTetra", resourceCulture);
            }
        }

        internal static string ID_ErrorUnlicensedThinSweep {
            get {
                return ResourceManager.GetString("ID_ErrorUnlicensedThinSweep", resourceCulture);
            }
        }

        internal static string ID_ErrorUnlicensedVirtualTopology {
            get {
                return ResourceManager.GetString("ID_ErrorUnlicensedVirtualTopology", resourceCulture);
            }
        }

        internal static string ID_ErrorWhileSavingTheGeometry {
            get {
                return ResourceManager.GetString("ID_ErrorWhileSavingTheGeometry", resourceCulture);
            }
        }

        internal static string ID_ErrorWhileSavingTheMesh {
            get {
                return ResourceManager.GetString("ID_ErrorWhileSavingTheMesh", resourceCulture);
            }
        }

        internal static string ID_Exterior {
            get {
                return ResourceManager.GetString("ID_Exterior", resourceCulture);
            }
        }

        internal static string ID_File {
            get {
                return ResourceManager.GetString("ID_File", resourceCulture);
            }
        }

        internal static string ID_FilePathOfTheOutputMeshIsNullOrEmpty {
            get {
                return ResourceManager.GetString("ID_FilePathOfTheOutputMeshIsNullOrEmpty", resourceCulture);
            }
        }

        internal static string ID_FilePathOfTheOutputPartManagerIsNullOrEmpty {
            get {
                return ResourceManager.GetString("ID_FilePathOfTheOutputPartManagerIsNullOrEmpty", resourceCulture);
            }
        }

        internal static string ID_Filter {
            get {
                return ResourceManager.GetString("ID_Filter", resourceCulture);
            }
        }

        internal static string ID_Filtered {
            get {
                return ResourceManager.GetString("ID_Filtered", resourceCulture);
            }
        }

        internal static string ID_FinalAttempt {
            get {
                return ResourceManager.GetString("ID_FinalAttempt", resourceCulture);
            }
        }

        internal static string ID_FIRST_SWEEP_BODY_FAIL {
            get {
                return ResourceManager.GetString("ID_FIRST_SWEEP_BODY_FAIL", resourceCulture);
            }
        }

        internal static string ID_FIXED_BODIES_ARE_ACTIVE {
            get {
                return ResourceManager.GetString("ID_FIXED_BODIES_ARE_ACTIVE", resourceCulture);
            }
        }

        internal static string ID_FIXED_BODY_IS_ACTIVE {
            get {
                return ResourceManager.GetString("ID_FIXED_BODY_IS_ACTIVE", resourceCulture);
            }
        }

        internal static string ID_FLUENT_MESH_EXPORT_SUCCESS {
            get {
                return ResourceManager.GetString("ID_FLUENT_MESH_EXPORT_SUCCESS", resourceCulture);
            }
        }

        internal static string ID_FLUENT_OUT_ERROR_CONTACT_REGIONS_OVERLAP {
            get {
                return ResourceManager.GetString("ID_FLUENT_OUT_ERROR_CONTACT_REGIONS_OVERLAP", resourceCulture);
            }
        }

        internal static string ID_FLUENT_OUT_ERROR_CONTACT_REGIONS_SOURCE_TARGET {
            get {
                return ResourceManager.GetString("ID_FLUENT_OUT_ERROR_CONTACT_REGIONS_SOURCE_TARGET", resourceCulture);
            }
        }

        internal static string ID_FLUENT_OUT_ERROR_EXCEPTION {
            get {
                return ResourceManager.GetString("ID_FLUENT_OUT_ERROR_EXCEPTION", resourceCulture);
            }
        }

        internal static string ID_FLUENT_OUT_ERROR_EXPORT_FAILED {
            get {
                return ResourceManager.GetString("ID_FLUENT_OUT_ERROR_EXPORT_FAILED", resourceCulture);
            }
        }

        internal static string ID_FLUENT_OUT_ERROR_NAMED_SELECTION_OVERLAP {
            get {
                return ResourceManager.GetString("ID_FLUENT_OUT_ERROR_NAMED_SELECTION_OVERLAP", resourceCulture);
            }
        }

        internal static string ID_FRACTURE_BaseMeshFailed {
            get {
                return ResourceManager.GetString("ID_FRACTURE_BaseMeshFailed", resourceCulture);
            }
        }

        internal static string ID_FRACTURE_CoarseBaseMesh {
            get {
                return ResourceManager.GetString("ID_FRACTURE_CoarseBaseMesh", resourceCulture);
            }
        }

        internal static string ID_FRACTURE_CrackFrontNode {
            get {
                return ResourceManager.GetString("ID_FRACTURE_CrackFrontNode", resourceCulture);
            }
        }

        internal static string ID_FRACTURE_FAZOutofDomain {
            get {
                return ResourceManager.GetString("ID_FRACTURE_FAZOutofDomain", resourceCulture);
            }
        }

        internal static string ID_FRACTURE_GeneralError {
            get {
                return ResourceManager.GetString("ID_FRACTURE_GeneralError", resourceCulture);
            }
        }

        internal static string ID_FRACTURE_ImproperBaseMesh {
            get {
                return ResourceManager.GetString("ID_FRACTURE_ImproperBaseMesh", resourceCulture);
            }
        }

        internal static string ID_FRACTURE_IncreaseContourDiv {
            get {
                return ResourceManager.GetString("ID_FRACTURE_IncreaseContourDiv", resourceCulture);
            }
        }

        internal static string ID_FRACTURE_InsertTemplate {
            get {
                return ResourceManager.GetString("ID_FRACTURE_InsertTemplate", resourceCulture);
            }
        }

        internal static string ID_FRACTURE_NoBaseMesh {
            get {
                return ResourceManager.GetString("ID_FRACTURE_NoBaseMesh", resourceCulture);
            }
        }

        internal static string ID_FRACTURE_NumContourLayer {
            get {
                return ResourceManager.GetString("ID_FRACTURE_NumContourLayer", resourceCulture);
            }
        }

        internal static string ID_FRACTURE_NumDivContourCircumference {
            get {
                return ResourceManager.GetString("ID_FRACTURE_NumDivContourCircumference", resourceCulture);
            }
        }

        internal static string ID_FRACTURE_NumDivCrackFront {
            get {
                return ResourceManager.GetString("ID_FRACTURE_NumDivCrackFront", resourceCulture);
            }
        }

        internal static string ID_FRACTURE_Offset {
            get {
                return ResourceManager.GetString("ID_FRACTURE_Offset", resourceCulture);
            }
        }

        internal static string ID_FRACTURE_OffsetAndContourRadius {
            get {
                return ResourceManager.GetString("ID_FRACTURE_OffsetAndContourRadius", resourceCulture);
            }
        }

        internal static string ID_FRACTURE_OverLapFAZ {
            get {
                return ResourceManager.GetString("ID_FRACTURE_OverLapFAZ", resourceCulture);
            }
        }

        internal static string ID_FRACTURE_PrepareBaseMesh {
            get {
                return ResourceManager.GetString("ID_FRACTURE_PrepareBaseMesh", resourceCulture);
            }
        }

        internal static string ID_FRACTURE_PrepareMesh {
            get {
                return ResourceManager.GetString("ID_FRACTURE_PrepareMesh", resourceCulture);
            }
        }

        internal static string ID_FRACTURE_SaveBaseMesh {
            get {
                return ResourceManager.GetString("ID_FRACTURE_SaveBaseMesh", resourceCulture);
            }
        }

        internal static string ID_FRACTURE_SaveMesh {
            get {
                return ResourceManager.GetString("ID_FRACTURE_SaveMesh", resourceCulture);
            }
        }

        internal static string ID_FRACTURE_Template {
            get {
                return ResourceManager.GetString("ID_FRACTURE_Template", resourceCulture);
            }
        }

        internal static string ID_FRACTURE_TemplateQuality {
            get {
                return ResourceManager.GetString("ID_FRACTURE_TemplateQuality", resourceCulture);
            }
        }

        internal static string ID_FRACTURE_TetError {
            get {
                return ResourceManager.GetString("ID_FRACTURE_TetError", resourceCulture);
            }
        }
    }
}
