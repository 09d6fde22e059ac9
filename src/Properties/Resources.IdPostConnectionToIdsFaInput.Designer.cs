namespace LorlaLin.Properties {
    internal partial class Resources {
        
        internal static string ID_POST_CONNECTION_NODEMERGE_PROXIMITY_FAIL {
            get {
                return ResourceManager.GetString("ID_POST_CONNECTION_NODEMERGE_PROXIMITY_FAIL", resourceCulture);
            }
        }
        
        internal static string ID_POST_CONNECTION_NODEMERGE_SMALLTOL {
            get {
                return ResourceManager.GetString("ID_POST_CONNECTION_NODEMERGE_SMALLTOL", resourceCulture);
            }
        }
        
        internal static string ID_POST_CONNECTION_PROXIMITY {
            get {
                return ResourceManager.GetString("ID_POST_CONNECTION_PROXIMITY", resourceCulture);
            }
        }
        
        internal static string ID_POST_CONNECTION_SAVEBASEMESH {
            get {
                return ResourceManager.GetString("ID_POST_CONNECTION_SAVEBASEMESH", resourceCulture);
            }
        }
        
        internal static string ID_POST_CONNECTION_SAVING_BASEMESH {
            get {
                return ResourceManager.GetString("ID_POST_CONNECTION_SAVING_BASEMESH", resourceCulture);
            }
        }
        
        internal static string ID_PRE_INFLATION_WITH_HARDEDGE {
            get {
                return ResourceManager.GetString("ID_PRE_INFLATION_WITH_HARDEDGE", resourceCulture);
            }
        }
        
        internal static string ID_PrepareMMS {
            get {
                return ResourceManager.GetString("ID_PrepareMMS", resourceCulture);
            }
        }
        
        internal static string ID_ProcessLowQualityElement {
            get {
                return ResourceManager.GetString("ID_ProcessLowQualityElement", resourceCulture);
            }
        }
        
        internal static string ID_ProgressForMeshConnections {
            get {
                return ResourceManager.GetString("ID_ProgressForMeshConnections", resourceCulture);
            }
        }
        
        internal static string ID_ProgressOverall {
            get {
                return ResourceManager.GetString("ID_ProgressOverall", resourceCulture);
            }
        }
        
        internal static string ID_ProgressPercent {
            get {
                return ResourceManager.GetString("ID_ProgressPercent", resourceCulture);
            }
        }
        
        internal static string ID_PropogatedStateOnBodies {
            get {
                return ResourceManager.GetString("ID_PropogatedStateOnBodies", resourceCulture);
            }
        }
        
        internal static string ID_Proximity {
            get {
                return ResourceManager.GetString("ID_Proximity", resourceCulture);
            }
        }
        
        internal static string ID_QUALITY_CHECK_AND_FIX_FOR_SWEEP_BODY_FAIL {
            get {
                return ResourceManager.GetString("ID_QUALITY_CHECK_AND_FIX_FOR_SWEEP_BODY_FAIL", resourceCulture);
            }
        }
        
        internal static string ID_Reference {
            get {
                return ResourceManager.GetString("ID_Reference", resourceCulture);
            }
        }
        
        internal static string ID_Refinement {
            get {
                return ResourceManager.GetString("ID_Refinement", resourceCulture);
            }
        }
        
        internal static string ID_RELEASE {
            get {
                return ResourceManager.GetString("ID_RELEASE", resourceCulture);
            }
        }
        
        internal static string ID_REMESHED_FACE_SUCCESS_ELAPSED {
            get {
                return ResourceManager.GetString("ID_REMESHED_FACE_SUCCESS_ELAPSED", resourceCulture);
            }
        }
        
        internal static string ID_REMESHED_FACES_FAILED_ELAPSED {
            get {
                return ResourceManager.GetString("ID_REMESHED_FACES_FAILED_ELAPSED", resourceCulture);
            }
        }
        
        internal static string ID_REMESHED_FACES_SUCCESS_ELAPSED {
            get {
                return ResourceManager.GetString("ID_REMESHED_FACES_SUCCESS_ELAPSED", resourceCulture);
            }
        }
        
        internal static string ID_RetryRelevance {
            get {
                return ResourceManager.GetString("ID_RetryRelevance", resourceCulture);
            }
        }
        
        internal static string ID_RetrySizeSeed {
            get {
                return ResourceManager.GetString("ID_RetrySizeSeed", resourceCulture);
            }
        }
        
        internal static string ID_Sec {
            get {
                return ResourceManager.GetString("ID_Sec", resourceCulture);
            }
        }
        
        internal static string ID_Shape {
            get {
                return ResourceManager.GetString("ID_Shape", resourceCulture);
            }
        }
        
        internal static string ID_Status {
            get {
                return ResourceManager.GetString("ID_Status", resourceCulture);
            }
        }
        
        internal static string ID_StopSolutionFeedback {
            get {
                return ResourceManager.GetString("ID_StopSolutionFeedback", resourceCulture);
            }
        }
        
        internal static string ID_TESSELLATION_REFINEMENT_CAUSED_FLIPPED_TRIANGLES {
            get {
                return ResourceManager.GetString("ID_TESSELLATION_REFINEMENT_CAUSED_FLIPPED_TRIANGLES", resourceCulture);
            }
        }
        
        internal static string ID_TESSELLATION_REFINEMENT_ENTITIES_WITHOUT_TESSELLATION {
            get {
                return ResourceManager.GetString("ID_TESSELLATION_REFINEMENT_ENTITIES_WITHOUT_TESSELLATION", resourceCulture);
            }
        }
        
        internal static string ID_TESSELLATION_REFINEMENT_FACE_BOUNDARY_DETECTION_FAILED {
            get {
                return ResourceManager.GetString("ID_TESSELLATION_REFINEMENT_FACE_BOUNDARY_DETECTION_FAILED", resourceCulture);
            }
        }
        
        internal static string ID_TESSELLATION_REFINEMENT_NOT_ACHIEVED_DEVIATION_TOLERANCE {
            get {
                return ResourceManager.GetString("ID_TESSELLATION_REFINEMENT_NOT_ACHIEVED_DEVIATION_TOLERANCE", resourceCulture);
            }
        }
        
        internal static string ID_TET_MESH_FAIL {
            get {
                return ResourceManager.GetString("ID_TET_MESH_FAIL", resourceCulture);
            }
        }
        
        internal static string ID_TET_QUALITY_IMPROVEMENT_Error_Face {
            get {
                return ResourceManager.GetString("ID_TET_QUALITY_IMPROVEMENT_Error_Face", resourceCulture);
            }
        }
        
        internal static string ID_TET_QUALITY_IMPROVEMENT_Error_Volume {
            get {
                return ResourceManager.GetString("ID_TET_QUALITY_IMPROVEMENT_Error_Volume", resourceCulture);
            }
        }
        
        internal static string ID_TET_QUALITY_IMPROVEMENT_Face_Below_Error_Shape_Limit {
            get {
                return ResourceManager.GetString("ID_TET_QUALITY_IMPROVEMENT_Face_Below_Error_Shape_Limit", resourceCulture);
            }
        }
        
        internal static string ID_TET_QUALITY_IMPROVEMENT_Volume_Below_Error_Shape_Limit {
            get {
                return ResourceManager.GetString("ID_TET_QUALITY_IMPROVEMENT_Volume_Below_Error_Shape_Limit", resourceCulture);
            }
        }
        
        internal static string ID_TGL_2DBL_ADDING_LAYERS {
            get {
                return ResourceManager.GetString("ID_TGL_2DBL_ADDING_LAYERS", resourceCulture);
            }
        }
        
        internal static string ID_TGL_2DBL_GATHER_BASE_EDGES {
            get {
                return ResourceManager.GetString("ID_TGL_2DBL_GATHER_BASE_EDGES", resourceCulture);
            }
        }
        
        internal static string ID_TGL_2DBL_LAYER_GENERATION_STOPPED {
            get {
                return ResourceManager.GetString("ID_TGL_2DBL_LAYER_GENERATION_STOPPED", resourceCulture);
            }
        }
        
        internal static string ID_TGL_2DBL_POST_LAYER_PROCESS {
            get {
                return ResourceManager.GetString("ID_TGL_2DBL_POST_LAYER_PROCESS", resourceCulture);
            }
        }
        
        internal static string ID_TGL_3DBL_ALL_FACES_IGNORED_ON_ZONE {
            get {
                return ResourceManager.GetString("ID_TGL_3DBL_ALL_FACES_IGNORED_ON_ZONE", resourceCulture);
            }
        }
        
        internal static string ID_TGL_3DBL_INVALID_ADJACENT_QUAD {
            get {
                return ResourceManager.GetString("ID_TGL_3DBL_INVALID_ADJACENT_QUAD", resourceCulture);
            }
        }
        
        internal static string ID_TGL_3DBL_LAYER_GENERATION_STOPPED {
            get {
                return ResourceManager.GetString("ID_TGL_3DBL_LAYER_GENERATION_STOPPED", resourceCulture);
            }
        }
        
        internal static string ID_TGL_3DBL_NO_LAYERS_GENERATED {
            get {
                return ResourceManager.GetString("ID_TGL_3DBL_NO_LAYERS_GENERATED", resourceCulture);
            }
        }
        
        internal static string ID_TGL_3DBL_NON_MANIFOLD_BASE {
            get {
                return ResourceManager.GetString("ID_TGL_3DBL_NON_MANIFOLD_BASE", resourceCulture);
            }
        }
        
        internal static string ID_TGL_3DBL_PROJECTION_FAILURE {
            get {
                return ResourceManager.GetString("ID_TGL_3DBL_PROJECTION_FAILURE", resourceCulture);
            }
        }
        
        internal static string ID_TGL_3DBL_RETRIANGULATE_FROZEN_ZONE {
            get {
                return ResourceManager.GetString("ID_TGL_3DBL_RETRIANGULATE_FROZEN_ZONE", resourceCulture);
            }
        }
        
        internal static string ID_TGL_3DBL_SHORT_ADJACENT_EDGE {
            get {
                return ResourceManager.GetString("ID_TGL_3DBL_SHORT_ADJACENT_EDGE", resourceCulture);
            }
        }
        
        internal static string ID_TGL_3DBL_STAIRSTEPPING_SWITCHED_ON {
            get {
                return ResourceManager.GetString("ID_TGL_3DBL_STAIRSTEPPING_SWITCHED_ON", resourceCulture);
            }
        }
        
        internal static string ID_TGL_3DBL_WRONG_EXTRUSION_DIRECTION {
            get {
                return ResourceManager.GetString("ID_TGL_3DBL_WRONG_EXTRUSION_DIRECTION", resourceCulture);
            }
        }
        
        internal static string ID_TGL_MISMATCHING_NODES_ON_PERIODIC_FACES {
            get {
                return ResourceManager.GetString("ID_TGL_MISMATCHING_NODES_ON_PERIODIC_FACES", resourceCulture);
            }
        }
        
        internal static string ID_TGL_OUT_OF_MEMORY_ERROR {
            get {
                return ResourceManager.GetString("ID_TGL_OUT_OF_MEMORY_ERROR", resourceCulture);
            }
        }
        
        internal static string ID_TGL_PRISM_TET_GENERIC_ERROR {
            get {
                return ResourceManager.GetString("ID_TGL_PRISM_TET_GENERIC_ERROR", resourceCulture);
            }
        }
        
        internal static string ID_TGL_PRISM_TET_INITIALIZATION_FAILED {
            get {
                return ResourceManager.GetString("ID_TGL_PRISM_TET_INITIALIZATION_FAILED", resourceCulture);
            }
        }
        
        internal static string ID_TGL_PRISM_TET_PYRAMID_NBR_FACE_INTERSECTION {
            get {
                return ResourceManager.GetString("ID_TGL_PRISM_TET_PYRAMID_NBR_FACE_INTERSECTION", resourceCulture);
            }
        }
        
        internal static string ID_TGL_PRISM_TET_PYRAMID_PROXIMITY_FACE_INTERSECTION {
            get {
                return ResourceManager.GetString("ID_TGL_PRISM_TET_PYRAMID_PROXIMITY_FACE_INTERSECTION", resourceCulture);
            }
        }
        
        internal static string ID_TGL_PRISM_TET_WA_EDGE_INTERSECT_FACE {
            get {
                return ResourceManager.GetString("ID_TGL_PRISM_TET_WA_EDGE_INTERSECT_FACE", resourceCulture);
            }
        }
        
        internal static string ID_TGL_PRISM_TET_WA_NO_BOUNDING_CELL {
            get {
                return ResourceManager.GetString("ID_TGL_PRISM_TET_WA_NO_BOUNDING_CELL", resourceCulture);
            }
        }
        
        internal static string ID_TGL_PURE_PRISM_GENERIC_ERROR {
            get {
                return ResourceManager.GetString("ID_TGL_PURE_PRISM_GENERIC_ERROR", resourceCulture);
            }
        }
        
        internal static string ID_TGL_PURE_TET_GENERIC_ERROR {
            get {
                return ResourceManager.GetString("ID_TGL_PURE_TET_GENERIC_ERROR", resourceCulture);
            }
        }
        
        internal static string ID_TGL_PURE_TET_INITIALIZATION_FAILED {
            get {
                return ResourceManager.GetString("ID_TGL_PURE_TET_INITIALIZATION_FAILED", resourceCulture);
            }
        }
        
        internal static string ID_TGL_PURE_TET_PYRAMID_NBR_FACE_INTERSECTION {
            get {
                return ResourceManager.GetString("ID_TGL_PURE_TET_PYRAMID_NBR_FACE_INTERSECTION", resourceCulture);
            }
        }
        
        internal static string ID_TGL_PURE_TET_PYRAMID_PROXIMITY_FACE_INTERSECTION {
            get {
                return ResourceManager.GetString("ID_TGL_PURE_TET_PYRAMID_PROXIMITY_FACE_INTERSECTION", resourceCulture);
            }
        }
        
        internal static string ID_TGL_PURE_TET_WA_EDGE_INTERSECT_FACE {
            get {
                return ResourceManager.GetString("ID_TGL_PURE_TET_WA_EDGE_INTERSECT_FACE", resourceCulture);
            }
        }
        
        internal static string ID_TGL_PURE_TET_WA_NO_BOUNDING_CELL {
            get {
                return ResourceManager.GetString("ID_TGL_PURE_TET_WA_NO_BOUNDING_CELL", resourceCulture);
            }
        }
        
        internal static string ID_TGL_RETRI_EDGE_IMPRINT_NO_TARGET_ZONE {
            get {
                return ResourceManager.GetString("ID_TGL_RETRI_EDGE_IMPRINT_NO_TARGET_ZONE", resourceCulture);
            }
        }
        
        internal static string ID_TGL_RETRI_ELEMENT_BOUNDARY_SPLIT {
            get {
                return ResourceManager.GetString("ID_TGL_RETRI_ELEMENT_BOUNDARY_SPLIT", resourceCulture);
            }
        }
        
        internal static string ID_TGL_RETRI_IMPRINT_OUTSIDE_TARGET_ZONE {
            get {
                return ResourceManager.GetString("ID_TGL_RETRI_IMPRINT_OUTSIDE_TARGET_ZONE", resourceCulture);
            }
        }
        
        internal static string ID_TGL_RETRI_NON_MANIFOLD_ZONE {
            get {
                return ResourceManager.GetString("ID_TGL_RETRI_NON_MANIFOLD_ZONE", resourceCulture);
            }
        }
        
        internal static string ID_TGL_RETRI_NON_TRIANGULAR_ZONE {
            get {
                return ResourceManager.GetString("ID_TGL_RETRI_NON_TRIANGULAR_ZONE", resourceCulture);
            }
        }
        
        internal static string ID_TGL_RETRI_OVERLAPPING_SHADOW_ZONE {
            get {
                return ResourceManager.GetString("ID_TGL_RETRI_OVERLAPPING_SHADOW_ZONE", resourceCulture);
            }
        }
        
        internal static string ID_TGL_SF_BGRID_GENERAL {
            get {
                return ResourceManager.GetString("ID_TGL_SF_BGRID_GENERAL", resourceCulture);
            }
        }
        
        internal static string ID_TGL_SF_EVAL_GENERAL {
            get {
                return ResourceManager.GetString("ID_TGL_SF_EVAL_GENERAL", resourceCulture);
            }
        }
        
        internal static string ID_TGL_SF_GENERAL {
            get {
                return ResourceManager.GetString("ID_TGL_SF_GENERAL", resourceCulture);
            }
        }
        
        internal static string ID_TGL_SHELLBL_GENERIC_ERROR {
            get {
                return ResourceManager.GetString("ID_TGL_SHELLBL_GENERIC_ERROR", resourceCulture);
            }
        }
        
        internal static string ID_TGL_WA_DUPLICATE_FACES {
            get {
                return ResourceManager.GetString("ID_TGL_WA_DUPLICATE_FACES", resourceCulture);
            }
        }
        
        internal static string ID_TGL_WA_DUPLICATE_NODES {
            get {
                return ResourceManager.GetString("ID_TGL_WA_DUPLICATE_NODES", resourceCulture);
            }
        }
        
        internal static string ID_TGRID_CELL_COUNT_EXCEEDED_LIMIT {
            get {
                return ResourceManager.GetString("ID_TGRID_CELL_COUNT_EXCEEDED_LIMIT", resourceCulture);
            }
        }
        
        internal static string ID_TGRID_GENERIC_ERROR {
            get {
                return ResourceManager.GetString("ID_TGRID_GENERIC_ERROR", resourceCulture);
            }
        }
        
        internal static string ID_TGRID_GENERIC_WARNING {
            get {
                return ResourceManager.GetString("ID_TGRID_GENERIC_WARNING", resourceCulture);
            }
        }
        
        internal static string ID_TGRID_INPUT_MESH_NOT_SUITABLE_FOR_INFLATION {
            get {
                return ResourceManager.GetString("ID_TGRID_INPUT_MESH_NOT_SUITABLE_FOR_INFLATION", resourceCulture);
            }
        }
        
        internal static string ID_TGRID_MAX_CELL_LENGTH_EXCEEDED {
            get {
                return ResourceManager.GetString("ID_TGRID_MAX_CELL_LENGTH_EXCEEDED", resourceCulture);
            }
        }
        
        internal static string ID_TGRID_NO_GEOMETRY_FACE_ZONES {
            get {
                return ResourceManager.GetString("ID_TGRID_NO_GEOMETRY_FACE_ZONES", resourceCulture);
            }
        }
        
        internal static string ID_TGRID_PRISM_NOT_DEFINED_AROUND_CELL_ZONES {
            get {
                return ResourceManager.GetString("ID_TGRID_PRISM_NOT_DEFINED_AROUND_CELL_ZONES", resourceCulture);
            }
        }
        
        internal static string ID_TGRID_PRISM_OFFSET_SHRINK_LIMITED {
            get {
                return ResourceManager.GetString("ID_TGRID_PRISM_OFFSET_SHRINK_LIMITED", resourceCulture);
            }
        }
        
        internal static string ID_TGRID_PRISM_TET_INITIALIZATION_FAILED {
            get {
                return ResourceManager.GetString("ID_TGRID_PRISM_TET_INITIALIZATION_FAILED", resourceCulture);
            }
        }
        
        internal static string ID_TGRID_PRISM_TET_PYRAMID_NBR_FACE_INTERSECTION {
            get {
                return ResourceManager.GetString("ID_TGRID_PRISM_TET_PYRAMID_NBR_FACE_INTERSECTION", resourceCulture);
            }
        }
        
        internal static string ID_TGRID_PRISM_TET_PYRAMID_PROXIMITY_FACE_INTERSECTION {
            get {
                return ResourceManager.GetString("ID_TGRID_PRISM_TET_PYRAMID_PROXIMITY_FACE_INTERSECTION", resourceCulture);
            }
        }
        
        internal static string ID_TGRID_PRISM_TET_WA_EDGE_INTERSECT_FACE {
            get {
                return ResourceManager.GetString("ID_TGRID_PRISM_TET_WA_EDGE_INTERSECT_FACE", resourceCulture);
            }
        }
        
        internal static string ID_TGRID_PRISM_TET_WA_NO_BOUNDING_CELL {
            get {
                return ResourceManager.GetString("ID_TGRID_PRISM_TET_WA_NO_BOUNDING_CELL", resourceCulture);
            }
        }
        
        internal static string ID_TGRID_PURE_TET_INITIALIZATION_FAILED {
            get {
                return ResourceManager.GetString("ID_TGRID_PURE_TET_INITIALIZATION_FAILED", resourceCulture);
            }
        }
        
        internal static string ID_TGRID_PURE_TET_PYRAMID_NBR_FACE_INTERSECTION {
            get {
                return ResourceManager.GetString("ID_TGRID_PURE_TET_PYRAMID_NBR_FACE_INTERSECTION", resourceCulture);
            }
        }
        
        internal static string ID_TGRID_PURE_TET_PYRAMID_PROXIMITY_FACE_INTERSECTION {
            get {
                return ResourceManager.GetString("ID_TGRID_PURE_TET_PYRAMID_PROXIMITY_FACE_INTERSECTION", resourceCulture);
            }
        }
        
        internal static string ID_TGRID_PURE_TET_WA_EDGE_INTERSECT_FACE {
            get {
                return ResourceManager.GetString("ID_TGRID_PURE_TET_WA_EDGE_INTERSECT_FACE", resourceCulture);
            }
        }
        
        internal static string ID_TGRID_PURE_TET_WA_NO_BOUNDING_CELL {
            get {
                return ResourceManager.GetString("ID_TGRID_PURE_TET_WA_NO_BOUNDING_CELL", resourceCulture);
            }
        }
        
        internal static string ID_TGRID_REFSIZE_GREATER_MIN_DOMAIN_EXTENTS {
            get {
                return ResourceManager.GetString("ID_TGRID_REFSIZE_GREATER_MIN_DOMAIN_EXTENTS", resourceCulture);
            }
        }
        
        internal static string ID_TGRID_SKIPPING_PROBLEMATIC_ZONE_FOR_INFLATION {
            get {
                return ResourceManager.GetString("ID_TGRID_SKIPPING_PROBLEMATIC_ZONE_FOR_INFLATION", resourceCulture);
            }
        }
        
        internal static string ID_TGRID_SURFACE_MORPHING_FAILED {
            get {
                return ResourceManager.GetString("ID_TGRID_SURFACE_MORPHING_FAILED", resourceCulture);
            }
        }
        
        internal static string ID_TGRID_VOLUME_MORPHING_FAILED {
            get {
                return ResourceManager.GetString("ID_TGRID_VOLUME_MORPHING_FAILED", resourceCulture);
            }
        }
        
        internal static string ID_TGRID_WA_DUPLICATE_FACES {
            get {
                return ResourceManager.GetString("ID_TGRID_WA_DUPLICATE_FACES", resourceCulture);
            }
        }
        
        internal static string ID_TGRID_WA_DUPLICATE_NODES {
            get {
                return ResourceManager.GetString("ID_TGRID_WA_DUPLICATE_NODES", resourceCulture);
            }
        }
        
        internal static string ID_UninitializeMMS {
            get {
                return ResourceManager.GetString("ID_UninitializeMMS", resourceCulture);
            }
        }
        
        internal static string ID_UpdateCurrentMesh {
            get {
                return ResourceManager.GetString("ID_UpdateCurrentMesh", resourceCulture);
            }
        }
        
        internal static string ID_VerifyMorphedMesh {
            get {
                return ResourceManager.GetString("ID_VerifyMorphedMesh", resourceCulture);
            }
        }
        
        internal static string ID_Warning_Controls_Meshconnection {
            get {
                return ResourceManager.GetString("ID_Warning_Controls_Meshconnection", resourceCulture);
            }
        }
        
        internal static string ID_WBMeshIsEmpty {
            get {
                return ResourceManager.GetString("ID_WBMeshIsEmpty", resourceCulture);
            }
        }
        
        internal static string ID_Wrap {
            get {
                return ResourceManager.GetString("ID_Wrap", resourceCulture);
            }
        }
        
        internal static string ID_ZONE_NAME_COLLISION_FLUENT_MESH_EXPORT_ERROR {
            get {
                return ResourceManager.GetString("ID_ZONE_NAME_COLLISION_FLUENT_MESH_EXPORT_ERROR", resourceCulture);
            }
        }
        
        internal static string IDS_CRACK_FRONT_NAMES_NOT_UNIQUE {
            get {
                return ResourceManager.GetString("IDS_CRACK_FRONT_NAMES_NOT_UNIQUE", resourceCulture);
            }
        }
        
        internal static string IDS_CRACKS_PRESENT_NOT_SENT_SOLVER {
            get {
                return ResourceManager.GetString("IDS_CRACKS_PRESENT_NOT_SENT_SOLVER", resourceCulture);
            }
        }
        
        internal static string IDS_FA_ADVANCED_MESHING_NOT_AVAIL_IN_CURRENT_LICENSE_LEVEL {
            get {
                return ResourceManager.GetString("IDS_FA_ADVANCED_MESHING_NOT_AVAIL_IN_CURRENT_LICENSE_LEVEL", resourceCulture);
            }
        }
        
        internal static string IDS_FA_CUSTOM_RESULT__EXPORT_OF_CONTMISC {
            get {
                return ResourceManager.GetString("IDS_FA_CUSTOM_RESULT__EXPORT_OF_CONTMISC", resourceCulture);
            }
        }
        
        internal static string IDS_FA_DLL_LOAD_FAILURE__MESHER {
            get {
                return ResourceManager.GetString("IDS_FA_DLL_LOAD_FAILURE__MESHER", resourceCulture);
            }
        }
        
        internal static string IDS_FA_GENERALFAILURE {
            get {
                return ResourceManager.GetString("IDS_FA_GENERALFAILURE", resourceCulture);
            }
        }
        
        internal static string IDS_FA_INPUT_CUTCELL_MESH_MAXSIZE_INVALID {
            get {
                return ResourceManager.GetString("IDS_FA_INPUT_CUTCELL_MESH_MAXSIZE_INVALID", resourceCulture);
            }
        }
        
        internal static string IDS_FA_INPUT_CUTCELL_MESH_MINSIZE_INVALID {
            get {
                return ResourceManager.GetString("IDS_FA_INPUT_CUTCELL_MESH_MINSIZE_INVALID", resourceCulture);
            }
        }
        
        internal static string IDS_FA_INPUT_ERROR_CRACK_COORDINATE_NORMAL {
            get {
                return ResourceManager.GetString("IDS_FA_INPUT_ERROR_CRACK_COORDINATE_NORMAL", resourceCulture);
            }
        }
        
        internal static string IDS_FA_INPUT_ERROR_CRACK_COORDINATE_ORIGIN {
            get {
                return ResourceManager.GetString("IDS_FA_INPUT_ERROR_CRACK_COORDINATE_ORIGIN", resourceCulture);
            }
        }
        
        internal static string IDS_FA_INPUT_FAILURE__All_MUST_BE_ON_SHEET {
            get {
                return ResourceManager.GetString("IDS_FA_INPUT_FAILURE__All_MUST_BE_ON_SHEET", resourceCulture);
            }
        }
        
        internal static string IDS_FA_INPUT_FAILURE__BEAM_END_RELEASE_NOT_ALLOWED {
            get {
                return ResourceManager.GetString("IDS_FA_INPUT_FAILURE__BEAM_END_RELEASE_NOT_ALLOWED", resourceCulture);
            }
        }
        
        internal static string IDS_FA_INPUT_FAILURE__INVALID_BODY_WITH_ZERO_VOLUME {
            get {
                return ResourceManager.GetString("IDS_FA_INPUT_FAILURE__INVALID_BODY_WITH_ZERO_VOLUME", resourceCulture);
            }
        }
        
        internal static string IDS_FA_INPUT_FAILURE__INVALID_MESH_SETTINGS_FOR_THERMAL {
            get {
                return ResourceManager.GetString("IDS_FA_INPUT_FAILURE__INVALID_MESH_SETTINGS_FOR_THERMAL", resourceCulture);
            }
        }
        
        internal static string IDS_FA_INPUT_FAILURE__LOAD_NOTALLOWED_2D_MODEL_AXISYMMETRIC {
            get {
                return ResourceManager.GetString("IDS_FA_INPUT_FAILURE__LOAD_NOTALLOWED_2D_MODEL_AXISYMMETRIC", resourceCulture);
            }
        }
        
        internal static string IDS_FA_INPUT_FAILURE__NUMBEROFSEGMENTS_CANNOT_BE_LESS_THAN_1 {
            get {
                return ResourceManager.GetString("IDS_FA_INPUT_FAILURE__NUMBEROFSEGMENTS_CANNOT_BE_LESS_THAN_1", resourceCulture);
            }
        }
        
        internal static string IDS_FA_INPUT_FAILURE__RANGEMAX_MUST_BE_GREATER_THAN_RANGEMIN {
            get {
                return ResourceManager.GetString("IDS_FA_INPUT_FAILURE__RANGEMAX_MUST_BE_GREATER_THAN_RANGEMIN", resourceCulture);
            }
        }
        
        internal static string IDS_FA_INPUT_FAILURE__WORKSHEET_DATA_INCOMPLETE {
            get {
                return ResourceManager.GetString("IDS_FA_INPUT_FAILURE__WORKSHEET_DATA_INCOMPLETE", resourceCulture);
            }
        }
        
        internal static string IDS_FA_INPUT_FAILURE_BEAM_END_RELEASE__MISSING_GEOMETRY {
            get {
                return ResourceManager.GetString("IDS_FA_INPUT_FAILURE_BEAM_END_RELEASE__MISSING_GEOMETRY", resourceCulture);
            }
        }
        
        internal static string IDS_FA_INPUT_FAILURE_BODY_FOR_SCOPED_GEOMETRY_NOT_FOUND {
            get {
                return ResourceManager.GetString("IDS_FA_INPUT_FAILURE_BODY_FOR_SCOPED_GEOMETRY_NOT_FOUND", resourceCulture);
            }
        }
        
        internal static string IDS_FA_INPUT_FAILURE_CONTACT__INVALID_SHEET_THICKNESS_USE {
            get {
                return ResourceManager.GetString("IDS_FA_INPUT_FAILURE_CONTACT__INVALID_SHEET_THICKNESS_USE", resourceCulture);
            }
        }
        
        internal static string IDS_FA_INPUT_FAILURE_CONVERGENCE_ON_AUTOBLOCKER {
            get {
                return ResourceManager.GetString("IDS_FA_INPUT_FAILURE_CONVERGENCE_ON_AUTOBLOCKER", resourceCulture);
            }
        }
        
        internal static string IDS_FA_INPUT_FAILURE_CONVERGENCE_ON_SOLID_SHELL_BODIES {
            get {
                return ResourceManager.GetString("IDS_FA_INPUT_FAILURE_CONVERGENCE_ON_SOLID_SHELL_BODIES", resourceCulture);
            }
        }
        
        internal static string IDS_FA_INPUT_FAILURE_CRACKOBJECT_INVALID_2D_MODEL_WITH_NATIVE_CRACK {
            get {
                return ResourceManager.GetString("IDS_FA_INPUT_FAILURE_CRACKOBJECT_INVALID_2D_MODEL_WITH_NATIVE_CRACK", resourceCulture);
            }
        }
        
        internal static string IDS_FA_INPUT_FAILURE_INVALID_CRACK_CIRCUMDIV_DATA {
            get {
                return ResourceManager.GetString("IDS_FA_INPUT_FAILURE_INVALID_CRACK_CIRCUMDIV_DATA", resourceCulture);
            }
        }
        
        internal static string IDS_FA_INPUT_FAILURE_INVALID_CRACK_FRONTDIV_DATA {
            get {
                return ResourceManager.GetString("IDS_FA_INPUT_FAILURE_INVALID_CRACK_FRONTDIV_DATA", resourceCulture);
            }
        }
        
        internal static string IDS_FA_INPUT_FAILURE_INVALID_CRACK_GEOMETRICBIAS_DATA {
            get {
                return ResourceManager.GetString("IDS_FA_INPUT_FAILURE_INVALID_CRACK_GEOMETRICBIAS_DATA", resourceCulture);
            }
        }
        
        internal static string IDS_FA_INPUT_FAILURE_INVALID_CRACK_INT_RAD_OUTSIDE_FAZ {
            get {
                return ResourceManager.GetString("IDS_FA_INPUT_FAILURE_INVALID_CRACK_INT_RAD_OUTSIDE_FAZ", resourceCulture);
            }
        }
        
        internal static string IDS_FA_INPUT_FAILURE_INVALID_CRACK_LINEARBIAS_DATA {
            get {
                return ResourceManager.GetString("IDS_FA_INPUT_FAILURE_INVALID_CRACK_LINEARBIAS_DATA", resourceCulture);
            }
        }
    }
}
