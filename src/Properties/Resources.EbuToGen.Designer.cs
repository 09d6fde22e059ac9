namespace LorlaLin.Properties {
    internal partial class Resources {
        
        internal static string EBU_MESH_WARNING_INFLATION_NOT_POSSIBLE {
            get {
                return ResourceManager.GetString("EBU_MESH_WARNING_INFLATION_NOT_POSSIBLE", resourceCulture);
            }
        }
        
        internal static string EBU_MESH_WARNING_MATCH_CONTROL_SETUP_ERROR {
            get {
                return ResourceManager.GetString("EBU_MESH_WARNING_MATCH_CONTROL_SETUP_ERROR", resourceCulture);
            }
        }
        
        internal static string EBU_MESH_WARNING_MESH_VOLUME_DIFFERS {
            get {
                return ResourceManager.GetString("EBU_MESH_WARNING_MESH_VOLUME_DIFFERS", resourceCulture);
            }
        }
        
        internal static string EBU_MESH_WARNING_MIN_SIZE {
            get {
                return ResourceManager.GetString("EBU_MESH_WARNING_MIN_SIZE", resourceCulture);
            }
        }
        
        internal static string EBU_MESH_WARNING_MULTIPLE_MATCH_CONTROL {
            get {
                return ResourceManager.GetString("EBU_MESH_WARNING_MULTIPLE_MATCH_CONTROL", resourceCulture);
            }
        }
        
        internal static string EBU_MESH_WARNING_MZ_BAD_ELEMENTS {
            get {
                return ResourceManager.GetString("EBU_MESH_WARNING_MZ_BAD_ELEMENTS", resourceCulture);
            }
        }
        
        internal static string EBU_MESH_WARNING_MZ_FREE_SIDE_FACE {
            get {
                return ResourceManager.GetString("EBU_MESH_WARNING_MZ_FREE_SIDE_FACE", resourceCulture);
            }
        }
        
        internal static string EBU_MESH_WARNING_MZ_HARD_SIZING_NOT_RESPECTED {
            get {
                return ResourceManager.GetString("EBU_MESH_WARNING_MZ_HARD_SIZING_NOT_RESPECTED", resourceCulture);
            }
        }
        
        internal static string EBU_MESH_WARNING_MZ_INFLATION_ADJUSTED {
            get {
                return ResourceManager.GetString("EBU_MESH_WARNING_MZ_INFLATION_ADJUSTED", resourceCulture);
            }
        }
        
        internal static string EBU_MESH_WARNING_MZ_INFLATION_USER_ERR_FIXED {
            get {
                return ResourceManager.GetString("EBU_MESH_WARNING_MZ_INFLATION_USER_ERR_FIXED", resourceCulture);
            }
        }
        
        internal static string EBU_MESH_WARNING_MZ_MAPPED_SIDE_FACE {
            get {
                return ResourceManager.GetString("EBU_MESH_WARNING_MZ_MAPPED_SIDE_FACE", resourceCulture);
            }
        }
        
        internal static string EBU_MESH_WARNING_MZ_PRISM_IN_HEXA_ONLY_MODE {
            get {
                return ResourceManager.GetString("EBU_MESH_WARNING_MZ_PRISM_IN_HEXA_ONLY_MODE", resourceCulture);
            }
        }
        
        internal static string EBU_MESH_WARNING_MZ_TETRA_IN_HEXA_ONLY_MODE {
            get {
                return ResourceManager.GetString("EBU_MESH_WARNING_MZ_TETRA_IN_HEXA_ONLY_MODE", resourceCulture);
            }
        }
        
        internal static string EBU_MESH_WARNING_NEW_REPLAY_FILE {
            get {
                return ResourceManager.GetString("EBU_MESH_WARNING_NEW_REPLAY_FILE", resourceCulture);
            }
        }
        
        internal static string EBU_MESH_WARNING_NO_ICEM_CFD {
            get {
                return ResourceManager.GetString("EBU_MESH_WARNING_NO_ICEM_CFD", resourceCulture);
            }
        }
        
        internal static string EBU_MESH_WARNING_NO_MULTI_METHOD {
            get {
                return ResourceManager.GetString("EBU_MESH_WARNING_NO_MULTI_METHOD", resourceCulture);
            }
        }
        
        internal static string EBU_MESH_WARNING_NO_PRISMS_CREATED {
            get {
                return ResourceManager.GetString("EBU_MESH_WARNING_NO_PRISMS_CREATED", resourceCulture);
            }
        }
        
        internal static string EBU_MESH_WARNING_NO_STRAIGHT_SIDED_ELEMENTS {
            get {
                return ResourceManager.GetString("EBU_MESH_WARNING_NO_STRAIGHT_SIDED_ELEMENTS", resourceCulture);
            }
        }
        
        internal static string EBU_MESH_WARNING_NO_VAILD_INFLATION_SOURCES {
            get {
                return ResourceManager.GetString("EBU_MESH_WARNING_NO_VAILD_INFLATION_SOURCES", resourceCulture);
            }
        }
        
        internal static string EBU_MESH_WARNING_NON_CONTINUOUS_INFLATION_LAYERS {
            get {
                return ResourceManager.GetString("EBU_MESH_WARNING_NON_CONTINUOUS_INFLATION_LAYERS", resourceCulture);
            }
        }
        
        internal static string EBU_MESH_WARNING_NUM_PROC_SET_TO_MAXIMUM {
            get {
                return ResourceManager.GetString("EBU_MESH_WARNING_NUM_PROC_SET_TO_MAXIMUM", resourceCulture);
            }
        }
        
        internal static string EBU_MESH_WARNING_PERIODICITY {
            get {
                return ResourceManager.GetString("EBU_MESH_WARNING_PERIODICITY", resourceCulture);
            }
        }
        
        internal static string EBU_MESH_WARNING_POST_INFLATION_ON_SUPPRESSED_GEOMETRY {
            get {
                return ResourceManager.GetString("EBU_MESH_WARNING_POST_INFLATION_ON_SUPPRESSED_GEOMETRY", resourceCulture);
            }
        }
        
        internal static string EBU_MESH_WARNING_PROTECTED_TOPO {
            get {
                return ResourceManager.GetString("EBU_MESH_WARNING_PROTECTED_TOPO", resourceCulture);
            }
        }
        
        internal static string EBU_MESH_WARNING_PROTECTED_TOPO_ADJUSTED {
            get {
                return ResourceManager.GetString("EBU_MESH_WARNING_PROTECTED_TOPO_ADJUSTED", resourceCulture);
            }
        }
        
        internal static string EBU_MESH_WARNING_QUAD_BAD_ELEMENTS {
            get {
                return ResourceManager.GetString("EBU_MESH_WARNING_QUAD_BAD_ELEMENTS", resourceCulture);
            }
        }
        
        internal static string EBU_MESH_WARNING_QUAD_DOMINANT_ON_FAILURE_DISABLED {
            get {
                return ResourceManager.GetString("EBU_MESH_WARNING_QUAD_DOMINANT_ON_FAILURE_DISABLED", resourceCulture);
            }
        }
        
        internal static string EBU_MESH_WARNING_REUSE_BLOCKING_ON_SUBSET_OF_BODIES {
            get {
                return ResourceManager.GetString("EBU_MESH_WARNING_REUSE_BLOCKING_ON_SUBSET_OF_BODIES", resourceCulture);
            }
        }
        
        internal static string EBU_MESH_WARNING_REUSE_BLOCKING_WITH_INFLATION {
            get {
                return ResourceManager.GetString("EBU_MESH_WARNING_REUSE_BLOCKING_WITH_INFLATION", resourceCulture);
            }
        }
        
        internal static string EBU_MESH_WARNING_SYMMETRY_IGNORED {
            get {
                return ResourceManager.GetString("EBU_MESH_WARNING_SYMMETRY_IGNORED", resourceCulture);
            }
        }
        
        internal static string EBU_MESH_WARNING_SYMMETRY_POSTINFLATION {
            get {
                return ResourceManager.GetString("EBU_MESH_WARNING_SYMMETRY_POSTINFLATION", resourceCulture);
            }
        }
        
        internal static string EBU_MESH_WARNING_SYMMETRY_SETUP_ERROR {
            get {
                return ResourceManager.GetString("EBU_MESH_WARNING_SYMMETRY_SETUP_ERROR", resourceCulture);
            }
        }
        
        internal static string EBU_MESH_WARNING_TGLIBSFBGRID_FAILED_TO_INITIALIZE {
            get {
                return ResourceManager.GetString("EBU_MESH_WARNING_TGLIBSFBGRID_FAILED_TO_INITIALIZE", resourceCulture);
            }
        }
        
        internal static string EBU_MESH_WARNING_TOO_MANY_VOLUMES {
            get {
                return ResourceManager.GetString("EBU_MESH_WARNING_TOO_MANY_VOLUMES", resourceCulture);
            }
        }
        
        internal static string EBU_MESH_WARNING_TRI_IN_UQ {
            get {
                return ResourceManager.GetString("EBU_MESH_WARNING_TRI_IN_UQ", resourceCulture);
            }
        }
        
        internal static string EBU_MESH_WARNING_TRI_ON_MAPPED_FACES {
            get {
                return ResourceManager.GetString("EBU_MESH_WARNING_TRI_ON_MAPPED_FACES", resourceCulture);
            }
        }
        
        internal static string EC_ASIM_CSIDE_INFLATION_FAILED {
            get {
                return ResourceManager.GetString("EC_ASIM_CSIDE_INFLATION_FAILED", resourceCulture);
            }
        }
        
        internal static string EC_ASIM_CSIDE_INFLATION_IMPRINT_OUTSIDE_TARGET_ZONE_FAILED {
            get {
                return ResourceManager.GetString("EC_ASIM_CSIDE_INFLATION_IMPRINT_OUTSIDE_TARGET_ZONE_FAILED", resourceCulture);
            }
        }
        
        internal static string EC_ASIM_CSIDE_INFLATION_INVALID_ADJACENT_QUAD_FAILED {
            get {
                return ResourceManager.GetString("EC_ASIM_CSIDE_INFLATION_INVALID_ADJACENT_QUAD_FAILED", resourceCulture);
            }
        }
        
        internal static string EC_ASIM_CSIDE_INFLATION_NO_LAYERS_GENERATED_FAILED {
            get {
                return ResourceManager.GetString("EC_ASIM_CSIDE_INFLATION_NO_LAYERS_GENERATED_FAILED", resourceCulture);
            }
        }
        
        internal static string EC_ASIM_CSIDE_INFLATION_NON_MANIFOLD_BASE_FAILED {
            get {
                return ResourceManager.GetString("EC_ASIM_CSIDE_INFLATION_NON_MANIFOLD_BASE_FAILED", resourceCulture);
            }
        }
        
        internal static string EC_ASIM_CSIDE_INFLATION_NON_MANIFOLD_ZONE_FAILED {
            get {
                return ResourceManager.GetString("EC_ASIM_CSIDE_INFLATION_NON_MANIFOLD_ZONE_FAILED", resourceCulture);
            }
        }
        
        internal static string EC_ASIM_CSIDE_INFLATION_NON_TRIANGULAR_ZONE_FAILED {
            get {
                return ResourceManager.GetString("EC_ASIM_CSIDE_INFLATION_NON_TRIANGULAR_ZONE_FAILED", resourceCulture);
            }
        }
        
        internal static string EC_ASIM_CSIDE_INFLATION_PROJECTION_FAILURE_FAILED {
            get {
                return ResourceManager.GetString("EC_ASIM_CSIDE_INFLATION_PROJECTION_FAILURE_FAILED", resourceCulture);
            }
        }
        
        internal static string EC_ASIM_CSIDE_INFLATION_RETRIANGULATE_FROZEN_ZONE_FAILED {
            get {
                return ResourceManager.GetString("EC_ASIM_CSIDE_INFLATION_RETRIANGULATE_FROZEN_ZONE_FAILED", resourceCulture);
            }
        }
        
        internal static string EC_ASIM_CSIDE_INFLATION_SHORT_ADJACENT_EDGE_FAILED {
            get {
                return ResourceManager.GetString("EC_ASIM_CSIDE_INFLATION_SHORT_ADJACENT_EDGE_FAILED", resourceCulture);
            }
        }
        
        internal static string EC_ASIM_CSIDE_INFLATION_WRONG_EXTRUSION_DIRECTION_FAILED {
            get {
                return ResourceManager.GetString("EC_ASIM_CSIDE_INFLATION_WRONG_EXTRUSION_DIRECTION_FAILED", resourceCulture);
            }
        }
        
        internal static string EC_ASIM_CSIDE_OUT_OF_MEMORY_ERROR {
            get {
                return ResourceManager.GetString("EC_ASIM_CSIDE_OUT_OF_MEMORY_ERROR", resourceCulture);
            }
        }
        
        internal static string EC_ASIM_CSIDE_PYRAMID_FAILED {
            get {
                return ResourceManager.GetString("EC_ASIM_CSIDE_PYRAMID_FAILED", resourceCulture);
            }
        }
        
        internal static string EC_ASIM_CSIDE_PYRAMID_NBR_FACE_INTERSECTION_FAILED {
            get {
                return ResourceManager.GetString("EC_ASIM_CSIDE_PYRAMID_NBR_FACE_INTERSECTION_FAILED", resourceCulture);
            }
        }
        
        internal static string EC_ASIM_CSIDE_PYRAMID_PROXIMITY_FACE_INTERSECTION_FAILED {
            get {
                return ResourceManager.GetString("EC_ASIM_CSIDE_PYRAMID_PROXIMITY_FACE_INTERSECTION_FAILED", resourceCulture);
            }
        }
        
        internal static string EC_ASIM_CSIDE_SF_FAILED {
            get {
                return ResourceManager.GetString("EC_ASIM_CSIDE_SF_FAILED", resourceCulture);
            }
        }
        
        internal static string EC_ASIM_CSIDE_TET_FAILED {
            get {
                return ResourceManager.GetString("EC_ASIM_CSIDE_TET_FAILED", resourceCulture);
            }
        }
        
        internal static string EC_ASIM_FLUENTMESHING_GENERIC_ERROR {
            get {
                return ResourceManager.GetString("EC_ASIM_FLUENTMESHING_GENERIC_ERROR", resourceCulture);
            }
        }
        
        internal static string EC_ASIM_FLUENTMESHING_GENERIC_WARNING {
            get {
                return ResourceManager.GetString("EC_ASIM_FLUENTMESHING_GENERIC_WARNING", resourceCulture);
            }
        }
        
        internal static string EC_ASIM_MESH_SKEWNESS_MORE_THAN_1 {
            get {
                return ResourceManager.GetString("EC_ASIM_MESH_SKEWNESS_MORE_THAN_1", resourceCulture);
            }
        }
        
        internal static string EC_ASIM_SEW_FAILED {
            get {
                return ResourceManager.GetString("EC_ASIM_SEW_FAILED", resourceCulture);
            }
        }
        
        internal static string EC_ASIM_SEW_INTERNAL_ERROR_FAILED {
            get {
                return ResourceManager.GetString("EC_ASIM_SEW_INTERNAL_ERROR_FAILED", resourceCulture);
            }
        }
        
        internal static string EC_ASIM_SEW_WITH_MP_CAPPING_FAILED {
            get {
                return ResourceManager.GetString("EC_ASIM_SEW_WITH_MP_CAPPING_FAILED", resourceCulture);
            }
        }
        
        internal static string EC_ASIM_SEW_WITH_MP_FAILED {
            get {
                return ResourceManager.GetString("EC_ASIM_SEW_WITH_MP_FAILED", resourceCulture);
            }
        }
        
        internal static string EC_ASIM_SEW_WITH_MP_FAILED_WITHOUT_LEAKPATH {
            get {
                return ResourceManager.GetString("EC_ASIM_SEW_WITH_MP_FAILED_WITHOUT_LEAKPATH", resourceCulture);
            }
        }
        
        internal static string EC_ASIM_UNKNOWN_FAILED {
            get {
                return ResourceManager.GetString("EC_ASIM_UNKNOWN_FAILED", resourceCulture);
            }
        }
        
        internal static string EC_ASIM_VOLUME_MESH_TET_INIT_REFINE_FAILED {
            get {
                return ResourceManager.GetString("EC_ASIM_VOLUME_MESH_TET_INIT_REFINE_FAILED", resourceCulture);
            }
        }
        
        internal static string EC_ASIM_WRAP_FAILED_DUE_TO_COARSE_SIZING {
            get {
                return ResourceManager.GetString("EC_ASIM_WRAP_FAILED_DUE_TO_COARSE_SIZING", resourceCulture);
            }
        }
        
        internal static string EC_ASIM_WRAP_FAILED_WITH_MP_OUTSIDE_GEOMETRY {
            get {
                return ResourceManager.GetString("EC_ASIM_WRAP_FAILED_WITH_MP_OUTSIDE_GEOMETRY", resourceCulture);
            }
        }
        
        internal static string EC_ASIM_WRAP_MAT_PT_CLOSE_TO_GEOMETRY_FAILED {
            get {
                return ResourceManager.GetString("EC_ASIM_WRAP_MAT_PT_CLOSE_TO_GEOMETRY_FAILED", resourceCulture);
            }
        }
        
        internal static string EC_ASIM_WRAP_WITH_MP_FAILED {
            get {
                return ResourceManager.GetString("EC_ASIM_WRAP_WITH_MP_FAILED", resourceCulture);
            }
        }
        
        internal static string EC_ASIM_WRAP_WITH_MP_FAILED_WITHOUT_LEAKPATH {
            get {
                return ResourceManager.GetString("EC_ASIM_WRAP_WITH_MP_FAILED_WITHOUT_LEAKPATH", resourceCulture);
            }
        }
        
        internal static string EdgeAddedToMesh {
            get {
                return ResourceManager.GetString("EdgeAddedToMesh", resourceCulture);
            }
        }
        
        internal static string EdgeDeleted {
            get {
                return ResourceManager.GetString("EdgeDeleted", resourceCulture);
            }
        }
        
        internal static string EdgeMarkedAsChanged {
            get {
                return ResourceManager.GetString("EdgeMarkedAsChanged", resourceCulture);
            }
        }
        
        internal static string EdgeModified {
            get {
                return ResourceManager.GetString("EdgeModified", resourceCulture);
            }
        }
        
        internal static string EdgesAddedToMesh {
            get {
                return ResourceManager.GetString("EdgesAddedToMesh", resourceCulture);
            }
        }
        
        internal static string EdgesDeleted {
            get {
                return ResourceManager.GetString("EdgesDeleted", resourceCulture);
            }
        }
        
        internal static string EdgesMarkedAsChanged {
            get {
                return ResourceManager.GetString("EdgesMarkedAsChanged", resourceCulture);
            }
        }
        
        internal static string EdgesModified {
            get {
                return ResourceManager.GetString("EdgesModified", resourceCulture);
            }
        }
        
        internal static string ErrorLoggingMeshingState {
            get {
                return ResourceManager.GetString("ErrorLoggingMeshingState", resourceCulture);
            }
        }
        
        internal static string FaceAddedToMesh {
            get {
                return ResourceManager.GetString("FaceAddedToMesh", resourceCulture);
            }
        }
        
        internal static string FaceDeleted {
            get {
                return ResourceManager.GetString("FaceDeleted", resourceCulture);
            }
        }
        
        internal static string FaceMarkedAsChanged {
            get {
                return ResourceManager.GetString("FaceMarkedAsChanged", resourceCulture);
            }
        }
        
        internal static string FaceModified {
            get {
                return ResourceManager.GetString("FaceModified", resourceCulture);
            }
        }
        
        internal static string FacesAddedToMesh {
            get {
                return ResourceManager.GetString("FacesAddedToMesh", resourceCulture);
            }
        }
        
        internal static string FacesDeleted {
            get {
                return ResourceManager.GetString("FacesDeleted", resourceCulture);
            }
        }
        
        internal static string FacesMarkedAsChanged {
            get {
                return ResourceManager.GetString("FacesMarkedAsChanged", resourceCulture);
            }
        }
        
        internal static string FacesModified {
            get {
                return ResourceManager.GetString("FacesModified", resourceCulture);
            }
        }
        
        internal static string FAILED_MESH_INFORMATION {
            get {
                return ResourceManager.GetString("FAILED_MESH_INFORMATION", resourceCulture);
            }
        }
        
        internal static string FM_AMS_PROGRESS_COMMON_1 {
            get {
                return ResourceManager.GetString("FM_AMS_PROGRESS_COMMON_1", resourceCulture);
            }
        }
        
        internal static string FM_AMS_PROGRESS_COMMON_2 {
            get {
                return ResourceManager.GetString("FM_AMS_PROGRESS_COMMON_2", resourceCulture);
            }
        }
        
        internal static string FM_AMS_PROGRESS_FM_1 {
            get {
                return ResourceManager.GetString("FM_AMS_PROGRESS_FM_1", resourceCulture);
            }
        }
        
        internal static string FM_AMS_PROGRESS_FM_2 {
            get {
                return ResourceManager.GetString("FM_AMS_PROGRESS_FM_2", resourceCulture);
            }
        }
        
        internal static string FM_AMS_PROGRESS_FM_3 {
            get {
                return ResourceManager.GetString("FM_AMS_PROGRESS_FM_3", resourceCulture);
            }
        }
        
        internal static string FM_AMS_PROGRESS_FM_4 {
            get {
                return ResourceManager.GetString("FM_AMS_PROGRESS_FM_4", resourceCulture);
            }
        }
        
        internal static string FM_AMS_PROGRESS_FM_5 {
            get {
                return ResourceManager.GetString("FM_AMS_PROGRESS_FM_5", resourceCulture);
            }
        }
        
        internal static string FM_AMS_PROGRESS_FM_6 {
            get {
                return ResourceManager.GetString("FM_AMS_PROGRESS_FM_6", resourceCulture);
            }
        }
        
        internal static string FM_AMS_PROGRESS_SEW_1 {
            get {
                return ResourceManager.GetString("FM_AMS_PROGRESS_SEW_1", resourceCulture);
            }
        }
        
        internal static string FM_AMS_PROGRESS_SEW_2 {
            get {
                return ResourceManager.GetString("FM_AMS_PROGRESS_SEW_2", resourceCulture);
            }
        }
        
        internal static string FM_AMS_PROGRESS_SEW_3 {
            get {
                return ResourceManager.GetString("FM_AMS_PROGRESS_SEW_3", resourceCulture);
            }
        }
        
        internal static string FM_AMS_PROGRESS_SEW_4 {
            get {
                return ResourceManager.GetString("FM_AMS_PROGRESS_SEW_4", resourceCulture);
            }
        }
        
        internal static string FM_AMS_PROGRESS_SEW_5 {
            get {
                return ResourceManager.GetString("FM_AMS_PROGRESS_SEW_5", resourceCulture);
            }
        }
        
        internal static string FM_AMS_PROGRESS_VM_1 {
            get {
                return ResourceManager.GetString("FM_AMS_PROGRESS_VM_1", resourceCulture);
            }
        }
        
        internal static string FM_AMS_PROGRESS_VM_2 {
            get {
                return ResourceManager.GetString("FM_AMS_PROGRESS_VM_2", resourceCulture);
            }
        }
        
        internal static string FM_AMS_PROGRESS_VM_3 {
            get {
                return ResourceManager.GetString("FM_AMS_PROGRESS_VM_3", resourceCulture);
            }
        }
        
        internal static string FM_AMS_PROGRESS_VM_4 {
            get {
                return ResourceManager.GetString("FM_AMS_PROGRESS_VM_4", resourceCulture);
            }
        }
        
        internal static string FM_AMS_PROGRESS_VM_5 {
            get {
                return ResourceManager.GetString("FM_AMS_PROGRESS_VM_5", resourceCulture);
            }
        }
        
        internal static string FM_AMS_PROGRESS_WRAP_1 {
            get {
                return ResourceManager.GetString("FM_AMS_PROGRESS_WRAP_1", resourceCulture);
            }
        }
        
        internal static string FM_AMS_PROGRESS_WRAP_10 {
            get {
                return ResourceManager.GetString("FM_AMS_PROGRESS_WRAP_10", resourceCulture);
            }
        }
        
        internal static string FM_AMS_PROGRESS_WRAP_11 {
            get {
                return ResourceManager.GetString("FM_AMS_PROGRESS_WRAP_11", resourceCulture);
            }
        }
        
        internal static string FM_AMS_PROGRESS_WRAP_12 {
            get {
                return ResourceManager.GetString("FM_AMS_PROGRESS_WRAP_12", resourceCulture);
            }
        }
        
        internal static string FM_AMS_PROGRESS_WRAP_13 {
            get {
                return ResourceManager.GetString("FM_AMS_PROGRESS_WRAP_13", resourceCulture);
            }
        }
        
        internal static string FM_AMS_PROGRESS_WRAP_2 {
            get {
                return ResourceManager.GetString("FM_AMS_PROGRESS_WRAP_2", resourceCulture);
            }
        }
        
        internal static string FM_AMS_PROGRESS_WRAP_3 {
            get {
                return ResourceManager.GetString("FM_AMS_PROGRESS_WRAP_3", resourceCulture);
            }
        }
        
        internal static string FM_AMS_PROGRESS_WRAP_4 {
            get {
                return ResourceManager.GetString("FM_AMS_PROGRESS_WRAP_4", resourceCulture);
            }
        }
        
        internal static string FM_AMS_PROGRESS_WRAP_5 {
            get {
                return ResourceManager.GetString("FM_AMS_PROGRESS_WRAP_5", resourceCulture);
            }
        }
        
        internal static string FM_AMS_PROGRESS_WRAP_6 {
            get {
                return ResourceManager.GetString("FM_AMS_PROGRESS_WRAP_6", resourceCulture);
            }
        }
        
        internal static string FM_AMS_PROGRESS_WRAP_7 {
            get {
                return ResourceManager.GetString("FM_AMS_PROGRESS_WRAP_7", resourceCulture);
            }
        }
        
        internal static string FM_AMS_PROGRESS_WRAP_8 {
            get {
                return ResourceManager.GetString("FM_AMS_PROGRESS_WRAP_8", resourceCulture);
            }
        }
        
        internal static string FM_AMS_PROGRESS_WRAP_9 {
            get {
                return ResourceManager.GetString("FM_AMS_PROGRESS_WRAP_9", resourceCulture);
            }
        }
        
        internal static string GEN_AREA_CURVATURE {
            get {
                return ResourceManager.GetString("GEN_AREA_CURVATURE", resourceCulture);
            }
        }
        
        internal static string GEN_AREA_CURVATURE2 {
            get {
                return ResourceManager.GetString("GEN_AREA_CURVATURE2", resourceCulture);
            }
        }
        
        internal static string GEN_AREA_EVALUATION {
            get {
                return ResourceManager.GetString("GEN_AREA_EVALUATION", resourceCulture);
            }
        }
        
        internal static string GEN_AREA_EVALUATION2 {
            get {
                return ResourceManager.GetString("GEN_AREA_EVALUATION2", resourceCulture);
            }
        }
        
        internal static string GEN_AREA_NORMAL {
            get {
                return ResourceManager.GetString("GEN_AREA_NORMAL", resourceCulture);
            }
        }
        
        internal static string GEN_AREA_NORMAL2 {
            get {
                return ResourceManager.GetString("GEN_AREA_NORMAL2", resourceCulture);
            }
        }
        
        internal static string GEN_BAD_ELEM_SHAPE {
            get {
                return ResourceManager.GetString("GEN_BAD_ELEM_SHAPE", resourceCulture);
            }
        }
        
        internal static string GEN_BAD_MESH_TYPE {
            get {
                return ResourceManager.GetString("GEN_BAD_MESH_TYPE", resourceCulture);
            }
        }
        
        internal static string GEN_DET_ADJ_FACE {
            get {
                return ResourceManager.GetString("GEN_DET_ADJ_FACE", resourceCulture);
            }
        }
        
        internal static string GEN_DET_EDGE_GEO {
            get {
                return ResourceManager.GetString("GEN_DET_EDGE_GEO", resourceCulture);
            }
        }
        
        internal static string GEN_DET_FACE_GEO {
            get {
                return ResourceManager.GetString("GEN_DET_FACE_GEO", resourceCulture);
            }
        }
        
        internal static string GEN_EDGE_TWO_MIDNODES {
            get {
                return ResourceManager.GetString("GEN_EDGE_TWO_MIDNODES", resourceCulture);
            }
        }
        
        internal static string GEN_ERROR_INIT_AREAS {
            get {
                return ResourceManager.GetString("GEN_ERROR_INIT_AREAS", resourceCulture);
            }
        }
        
        internal static string GEN_ERROR_INIT_AREAS2 {
            get {
                return ResourceManager.GetString("GEN_ERROR_INIT_AREAS2", resourceCulture);
            }
        }
        
        internal static string GEN_ERROR_INIT_LINES {
            get {
                return ResourceManager.GetString("GEN_ERROR_INIT_LINES", resourceCulture);
            }
        }
        
        internal static string GEN_ERROR_INIT_LINES2 {
            get {
                return ResourceManager.GetString("GEN_ERROR_INIT_LINES2", resourceCulture);
            }
        }
        
        internal static string GEN_ERROR_STORING_ELEMS {
            get {
                return ResourceManager.GetString("GEN_ERROR_STORING_ELEMS", resourceCulture);
            }
        }
        
        internal static string GEN_INVALID_GEO_ENTITY {
            get {
                return ResourceManager.GetString("GEN_INVALID_GEO_ENTITY", resourceCulture);
            }
        }
        
        internal static string GEN_LINE_CURVATURE {
            get {
                return ResourceManager.GetString("GEN_LINE_CURVATURE", resourceCulture);
            }
        }
        
        internal static string GEN_LINE_CURVATURE2 {
            get {
                return ResourceManager.GetString("GEN_LINE_CURVATURE2", resourceCulture);
            }
        }
        
        internal static string GEN_LINE_EVALUATION {
            get {
                return ResourceManager.GetString("GEN_LINE_EVALUATION", resourceCulture);
            }
        }
        
        internal static string GEN_LINE_EVALUATION2 {
            get {
                return ResourceManager.GetString("GEN_LINE_EVALUATION2", resourceCulture);
            }
        }
        
        internal static string GEN_LINE_NORMAL {
            get {
                return ResourceManager.GetString("GEN_LINE_NORMAL", resourceCulture);
            }
        }
        
        internal static string GEN_LINE_NORMAL2 {
            get {
                return ResourceManager.GetString("GEN_LINE_NORMAL2", resourceCulture);
            }
        }
        
        internal static string GEN_NO_ABORT_ALLOWED {
            get {
                return ResourceManager.GetString("GEN_NO_ABORT_ALLOWED", resourceCulture);
            }
        }
        
        internal static string GEN_NON_NEW_NODE_IN_HASHING {
            get {
                return ResourceManager.GetString("GEN_NON_NEW_NODE_IN_HASHING", resourceCulture);
            }
        }
        
        internal static string GEN_OUT_OF_MEMORY {
            get {
                return ResourceManager.GetString("GEN_OUT_OF_MEMORY", resourceCulture);
            }
        }
        
        internal static string GEN_POOR_AREA_PARAM {
            get {
                return ResourceManager.GetString("GEN_POOR_AREA_PARAM", resourceCulture);
            }
        }
        
        internal static string GEN_POOR_AREA_PARAM2 {
            get {
                return ResourceManager.GetString("GEN_POOR_AREA_PARAM2", resourceCulture);
            }
        }
        
        internal static string GEN_POOR_LINE_PARAM {
            get {
                return ResourceManager.GetString("GEN_POOR_LINE_PARAM", resourceCulture);
            }
        }
        
        internal static string GEN_POOR_LINE_PARAM2 {
            get {
                return ResourceManager.GetString("GEN_POOR_LINE_PARAM2", resourceCulture);
            }
        }
        
        internal static string GEN_PROJECT_TO_AREA {
            get {
                return ResourceManager.GetString("GEN_PROJECT_TO_AREA", resourceCulture);
            }
        }
        
        internal static string GEN_PROJECT_TO_AREA2 {
            get {
                return ResourceManager.GetString("GEN_PROJECT_TO_AREA2", resourceCulture);
            }
        }
        
        internal static string GEN_PROJECT_TO_LINE {
            get {
                return ResourceManager.GetString("GEN_PROJECT_TO_LINE", resourceCulture);
            }
        }
        
        internal static string GEN_PROJECT_TO_LINE2 {
            get {
                return ResourceManager.GetString("GEN_PROJECT_TO_LINE2", resourceCulture);
            }
        }
        
        internal static string GEN_SHAPE_CHK_FAILURE {
            get {
                return ResourceManager.GetString("GEN_SHAPE_CHK_FAILURE", resourceCulture);
            }
        }
        
        internal static string GEN_UNKNOWN_ERROR {
            get {
                return ResourceManager.GetString("GEN_UNKNOWN_ERROR", resourceCulture);
            }
        }
    }
}
