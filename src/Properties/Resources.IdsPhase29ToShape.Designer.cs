#pragma warning disable 1591

namespace LorlaLin.Properties {
    internal partial class Resources {
        
        internal static string IDS_PHASE_29_PROGRESS {
            get {
                return ResourceManager.GetString("IDS_PHASE_29_PROGRESS", resourceCulture);
            }
        }
        
        internal static string IDS_PHASE_30_PROGRESS {
            get {
                return ResourceManager.GetString("IDS_PHASE_30_PROGRESS", resourceCulture);
            }
        }
        
        internal static string IDS_PHASE_31_PROGRESS {
            get {
                return ResourceManager.GetString("IDS_PHASE_31_PROGRESS", resourceCulture);
            }
        }
        
        internal static string IDS_PHASE_32_PROGRESS {
            get {
                return ResourceManager.GetString("IDS_PHASE_32_PROGRESS", resourceCulture);
            }
        }
        
        internal static string IDS_PHASE_33_PROGRESS {
            get {
                return ResourceManager.GetString("IDS_PHASE_33_PROGRESS", resourceCulture);
            }
        }
        
        internal static string IDS_PHASE_34_PROGRESS {
            get {
                return ResourceManager.GetString("IDS_PHASE_34_PROGRESS", resourceCulture);
            }
        }
        
        internal static string IDS_PHASE_35_PROGRESS {
            get {
                return ResourceManager.GetString("IDS_PHASE_35_PROGRESS", resourceCulture);
            }
        }
        
        internal static string IDS_PHASE_4_PROGRESS {
            get {
                return ResourceManager.GetString("IDS_PHASE_4_PROGRESS", resourceCulture);
            }
        }
        
        internal static string IDS_PHASE_7_PROGRESS {
            get {
                return ResourceManager.GetString("IDS_PHASE_7_PROGRESS", resourceCulture);
            }
        }
        
        internal static string IDS_PHASE_8_PROGRESS {
            get {
                return ResourceManager.GetString("IDS_PHASE_8_PROGRESS", resourceCulture);
            }
        }
        
        internal static string IDS_PHASE_XX_PROGRESS {
            get {
                return ResourceManager.GetString("IDS_PHASE_XX_PROGRESS", resourceCulture);
            }
        }
        
        internal static string IDS_PHASESWEEP_PROGRESS {
            get {
                return ResourceManager.GetString("IDS_PHASESWEEP_PROGRESS", resourceCulture);
            }
        }
        
        internal static string IDS_PROGRESS_COMMITTING {
            get {
                return ResourceManager.GetString("IDS_PROGRESS_COMMITTING", resourceCulture);
            }
        }
        
        internal static string IDS_PROGRESS_CONNECTINGMESH {
            get {
                return ResourceManager.GetString("IDS_PROGRESS_CONNECTINGMESH", resourceCulture);
            }
        }
        
        internal static string IDS_PROGRESS_CONTACT_SIZING {
            get {
                return ResourceManager.GetString("IDS_PROGRESS_CONTACT_SIZING", resourceCulture);
            }
        }
        
        internal static string IDS_PROGRESS_CUTCELL_CONTROL_TRANSFER {
            get {
                return ResourceManager.GetString("IDS_PROGRESS_CUTCELL_CONTROL_TRANSFER", resourceCulture);
            }
        }
        
        internal static string IDS_PROGRESS_CUTCELL_CREATE_MESH {
            get {
                return ResourceManager.GetString("IDS_PROGRESS_CUTCELL_CREATE_MESH", resourceCulture);
            }
        }
        
        internal static string IDS_PROGRESS_CUTCELL_INITIALIZE {
            get {
                return ResourceManager.GetString("IDS_PROGRESS_CUTCELL_INITIALIZE", resourceCulture);
            }
        }
        
        internal static string IDS_PROGRESS_CUTCELL_MESH_EXPORT {
            get {
                return ResourceManager.GetString("IDS_PROGRESS_CUTCELL_MESH_EXPORT", resourceCulture);
            }
        }
        
        internal static string IDS_PROGRESS_CUTCELL_MESH_REASSOCIAING {
            get {
                return ResourceManager.GetString("IDS_PROGRESS_CUTCELL_MESH_REASSOCIAING", resourceCulture);
            }
        }
        
        internal static string IDS_PROGRESS_CUTCELL_PREPROCESS_GEOM {
            get {
                return ResourceManager.GetString("IDS_PROGRESS_CUTCELL_PREPROCESS_GEOM", resourceCulture);
            }
        }
        
        internal static string IDS_PROGRESS_CUTCELL_SMOOTH_MESH {
            get {
                return ResourceManager.GetString("IDS_PROGRESS_CUTCELL_SMOOTH_MESH", resourceCulture);
            }
        }
        
        internal static string IDS_PROGRESS_CUTCELL_TRANSFER_GEOM {
            get {
                return ResourceManager.GetString("IDS_PROGRESS_CUTCELL_TRANSFER_GEOM", resourceCulture);
            }
        }
        
        internal static string IDS_PROGRESS_CUTCELL_TRANSFER_MESH {
            get {
                return ResourceManager.GetString("IDS_PROGRESS_CUTCELL_TRANSFER_MESH", resourceCulture);
            }
        }
        
        internal static string IDS_PROGRESS_CUTCELL_VALIDATING_MESH {
            get {
                return ResourceManager.GetString("IDS_PROGRESS_CUTCELL_VALIDATING_MESH", resourceCulture);
            }
        }
        
        internal static string IDS_PROGRESS_DATATRANSFER {
            get {
                return ResourceManager.GetString("IDS_PROGRESS_DATATRANSFER", resourceCulture);
            }
        }
        
        internal static string IDS_PROGRESS_FINALIZING {
            get {
                return ResourceManager.GetString("IDS_PROGRESS_FINALIZING", resourceCulture);
            }
        }
        
        internal static string IDS_PROGRESS_GRAPHICS {
            get {
                return ResourceManager.GetString("IDS_PROGRESS_GRAPHICS", resourceCulture);
            }
        }
        
        internal static string IDS_PROGRESS_VALIDATEMESHQUALITY {
            get {
                return ResourceManager.GetString("IDS_PROGRESS_VALIDATEMESHQUALITY", resourceCulture);
            }
        }
        
        internal static string IMI_Migration_Message {
            get {
                return ResourceManager.GetString("IMI_Migration_Message", resourceCulture);
            }
        }
        
        internal static string InvalidMeshingState {
            get {
                return ResourceManager.GetString("InvalidMeshingState", resourceCulture);
            }
        }
        
        internal static string InvalidRegionMesh {
            get {
                return ResourceManager.GetString("InvalidRegionMesh", resourceCulture);
            }
        }
        
        internal static string kFAZ_unableMeshDisc {
            get {
                return ResourceManager.GetString("kFAZ_unableMeshDisc", resourceCulture);
            }
        }
        
        internal static string kFM_crackDefNotRightWarn {
            get {
                return ResourceManager.GetString("kFM_crackDefNotRightWarn", resourceCulture);
            }
        }
        
        internal static string kIF_arbitraryCrackCanNotFindEndPoints {
            get {
                return ResourceManager.GetString("kIF_arbitraryCrackCanNotFindEndPoints", resourceCulture);
            }
        }
        
        internal static string kIF_arbitraryCrackCoordinateTooFarAway {
            get {
                return ResourceManager.GetString("kIF_arbitraryCrackCoordinateTooFarAway", resourceCulture);
            }
        }
        
        internal static string kIF_arbitraryCrackFindAnchorSurf {
            get {
                return ResourceManager.GetString("kIF_arbitraryCrackFindAnchorSurf", resourceCulture);
            }
        }
        
        internal static string kIF_arbitraryCrackFineIntersectionLine {
            get {
                return ResourceManager.GetString("kIF_arbitraryCrackFineIntersectionLine", resourceCulture);
            }
        }
        
        internal static string kIF_arbitraryCrackStartEndOnOneSide {
            get {
                return ResourceManager.GetString("kIF_arbitraryCrackStartEndOnOneSide", resourceCulture);
            }
        }
        
        internal static string kIF_createDiscSurfaceFail {
            get {
                return ResourceManager.GetString("kIF_createDiscSurfaceFail", resourceCulture);
            }
        }
        
        internal static string kIF_RepairIntersectionEdgesForArbitrary {
            get {
                return ResourceManager.GetString("kIF_RepairIntersectionEdgesForArbitrary", resourceCulture);
            }
        }
        
        internal static string LAYER_INTERNAL_SIZ {
            get {
                return ResourceManager.GetString("LAYER_INTERNAL_SIZ", resourceCulture);
            }
        }
        
        internal static string LAYER_INTERNAL_SIZ_ALL_LINES {
            get {
                return ResourceManager.GetString("LAYER_INTERNAL_SIZ_ALL_LINES", resourceCulture);
            }
        }
        
        internal static string LAYER_NOT_FLAT {
            get {
                return ResourceManager.GetString("LAYER_NOT_FLAT", resourceCulture);
            }
        }
        
        internal static string MappedMeshControlCornerVertexNotUpdated {
            get {
                return ResourceManager.GetString("MappedMeshControlCornerVertexNotUpdated", resourceCulture);
            }
        }
        
        internal static string MappedMeshControlEndVertexNotUpdated {
            get {
                return ResourceManager.GetString("MappedMeshControlEndVertexNotUpdated", resourceCulture);
            }
        }
        
        internal static string MappedMeshControlSideVertexNotUpdated {
            get {
                return ResourceManager.GetString("MappedMeshControlSideVertexNotUpdated", resourceCulture);
            }
        }
        
        internal static string MATCH_VERTEX_CAUSE_INVERSED_MESH_EDGE {
            get {
                return ResourceManager.GetString("MATCH_VERTEX_CAUSE_INVERSED_MESH_EDGE", resourceCulture);
            }
        }
        
        internal static string MATCH_VERTEX_NODE_OUT_OF_TOLERANCE {
            get {
                return ResourceManager.GetString("MATCH_VERTEX_NODE_OUT_OF_TOLERANCE", resourceCulture);
            }
        }
        
        internal static string MERGE_Attached_To_Hex {
            get {
                return ResourceManager.GetString("MERGE_Attached_To_Hex", resourceCulture);
            }
        }
        
        internal static string MERGE_TOO_CONSTRAINT {
            get {
                return ResourceManager.GetString("MERGE_TOO_CONSTRAINT", resourceCulture);
            }
        }
        
        internal static string MERGE_TOO_SMALL_TOL {
            get {
                return ResourceManager.GetString("MERGE_TOO_SMALL_TOL", resourceCulture);
            }
        }
        
        internal static string MERGE_Unreasonable_Tol {
            get {
                return ResourceManager.GetString("MERGE_Unreasonable_Tol", resourceCulture);
            }
        }
        
        internal static string MESH_CONNECTION_AT_VERTEX_ONLY {
            get {
                return ResourceManager.GetString("MESH_CONNECTION_AT_VERTEX_ONLY", resourceCulture);
            }
        }
        
        internal static string MESH_CONNECTION_CAUSE_QUADMESH_FAIL {
            get {
                return ResourceManager.GetString("MESH_CONNECTION_CAUSE_QUADMESH_FAIL", resourceCulture);
            }
        }
        
        internal static string MESH_CONNECTION_COMPLETELY_FAIL {
            get {
                return ResourceManager.GetString("MESH_CONNECTION_COMPLETELY_FAIL", resourceCulture);
            }
        }
        
        internal static string MESH_CONNECTION_FAIL {
            get {
                return ResourceManager.GetString("MESH_CONNECTION_FAIL", resourceCulture);
            }
        }
        
        internal static string MESH_CONNECTION_FAIL_CONVERT_TRI_TO_QUAD {
            get {
                return ResourceManager.GetString("MESH_CONNECTION_FAIL_CONVERT_TRI_TO_QUAD", resourceCulture);
            }
        }
        
        internal static string MESH_CONNECTION_INCOMPLETE {
            get {
                return ResourceManager.GetString("MESH_CONNECTION_INCOMPLETE", resourceCulture);
            }
        }
        
        internal static string MESH_CONNECTION_LARGE_TOL {
            get {
                return ResourceManager.GetString("MESH_CONNECTION_LARGE_TOL", resourceCulture);
            }
        }
        
        internal static string MESH_CONNECTION_MULTIPLE_MISSING {
            get {
                return ResourceManager.GetString("MESH_CONNECTION_MULTIPLE_MISSING", resourceCulture);
            }
        }
        
        internal static string MESH_CONNECTION_ONE_OR_TWO_MISSING {
            get {
                return ResourceManager.GetString("MESH_CONNECTION_ONE_OR_TWO_MISSING", resourceCulture);
            }
        }
        
        internal static string MESH_CONNECTION_SMALL_TOL {
            get {
                return ResourceManager.GetString("MESH_CONNECTION_SMALL_TOL", resourceCulture);
            }
        }
        
        internal static string MESH_CONNECTION_SNAP_TO_BND {
            get {
                return ResourceManager.GetString("MESH_CONNECTION_SNAP_TO_BND", resourceCulture);
            }
        }
        
        internal static string MESH_CONNECTION_TOL_LARGE_SIZE {
            get {
                return ResourceManager.GetString("MESH_CONNECTION_TOL_LARGE_SIZE", resourceCulture);
            }
        }
        
        internal static string MESH_CONNECTION_UNABLE_RETRIEVE {
            get {
                return ResourceManager.GetString("MESH_CONNECTION_UNABLE_RETRIEVE", resourceCulture);
            }
        }
        
        internal static string MESH_CONNECTION_UNABLE_save {
            get {
                return ResourceManager.GetString("MESH_CONNECTION_UNABLE_save", resourceCulture);
            }
        }
        
        internal static string MESH_CONNECTION_WITH_PARTIAL_EDGE {
            get {
                return ResourceManager.GetString("MESH_CONNECTION_WITH_PARTIAL_EDGE", resourceCulture);
            }
        }
        
        internal static string MESH_COPY_BAD_METHOD {
            get {
                return ResourceManager.GetString("MESH_COPY_BAD_METHOD", resourceCulture);
            }
        }
        
        internal static string MESH_FIND_INVALID_2D_MESH {
            get {
                return ResourceManager.GetString("MESH_FIND_INVALID_2D_MESH", resourceCulture);
            }
        }
        
        internal static string MESH_MATCHING_COARSE_SIZE_FAILURE {
            get {
                return ResourceManager.GetString("MESH_MATCHING_COARSE_SIZE_FAILURE", resourceCulture);
            }
        }
        
        internal static string MESH_MATCHING_DISSIMILAR_SIZES_FAILURE {
            get {
                return ResourceManager.GetString("MESH_MATCHING_DISSIMILAR_SIZES_FAILURE", resourceCulture);
            }
        }
        
        internal static string MESH_MATCHING_EDGE_RECOVER_FAILURE {
            get {
                return ResourceManager.GetString("MESH_MATCHING_EDGE_RECOVER_FAILURE", resourceCulture);
            }
        }
        
        internal static string MESH_MATCHING_INITIALIZE_MESH_FAILURE {
            get {
                return ResourceManager.GetString("MESH_MATCHING_INITIALIZE_MESH_FAILURE", resourceCulture);
            }
        }
        
        internal static string MESH_MATCHING_NO_CONTACT {
            get {
                return ResourceManager.GetString("MESH_MATCHING_NO_CONTACT", resourceCulture);
            }
        }
        
        internal static string MESH_MATCHING_NO_MESH {
            get {
                return ResourceManager.GetString("MESH_MATCHING_NO_MESH", resourceCulture);
            }
        }
        
        internal static string MESH_MATCHING_NO_OVERLAP_REGION {
            get {
                return ResourceManager.GetString("MESH_MATCHING_NO_OVERLAP_REGION", resourceCulture);
            }
        }
        
        internal static string MESH_MATCHING_NOT_ALL_TET {
            get {
                return ResourceManager.GetString("MESH_MATCHING_NOT_ALL_TET", resourceCulture);
            }
        }
        
        internal static string MESH_MATCHING_PARTIAL_MATCH {
            get {
                return ResourceManager.GetString("MESH_MATCHING_PARTIAL_MATCH", resourceCulture);
            }
        }
        
        internal static string MESH_MATCHING_SLAVE_HEXMESH {
            get {
                return ResourceManager.GetString("MESH_MATCHING_SLAVE_HEXMESH", resourceCulture);
            }
        }
        
        internal static string MESH_MATCHING_UNKNOWN_FAILURE {
            get {
                return ResourceManager.GetString("MESH_MATCHING_UNKNOWN_FAILURE", resourceCulture);
            }
        }
        
        internal static string MESH_MATCHING_UPDATE_MESH_FAILURE {
            get {
                return ResourceManager.GetString("MESH_MATCHING_UPDATE_MESH_FAILURE", resourceCulture);
            }
        }
        
        internal static string MESH_MATCHING_VOLUME_REMESH_FAILURE {
            get {
                return ResourceManager.GetString("MESH_MATCHING_VOLUME_REMESH_FAILURE", resourceCulture);
            }
        }
        
        internal static string MESHING_PROGRESS_TITLE {
            get {
                return ResourceManager.GetString("MESHING_PROGRESS_TITLE", resourceCulture);
            }
        }
        
        internal static string Meshing_Stopped_By_User {
            get {
                return ResourceManager.GetString("Meshing_Stopped_By_User", resourceCulture);
            }
        }
        
        internal static string MeshingCompletedOnBodies {
            get {
                return ResourceManager.GetString("MeshingCompletedOnBodies", resourceCulture);
            }
        }
        
        internal static string MeshingCompletedOnBody {
            get {
                return ResourceManager.GetString("MeshingCompletedOnBody", resourceCulture);
            }
        }
        
        internal static string MeshingInterruptedOnBodies {
            get {
                return ResourceManager.GetString("MeshingInterruptedOnBodies", resourceCulture);
            }
        }
        
        internal static string MeshingInterruptedOnBody {
            get {
                return ResourceManager.GetString("MeshingInterruptedOnBody", resourceCulture);
            }
        }
        
        internal static string MeshingInterruptedOnObject {
            get {
                return ResourceManager.GetString("MeshingInterruptedOnObject", resourceCulture);
            }
        }
        
        internal static string MeshingInterruptedOnObjects {
            get {
                return ResourceManager.GetString("MeshingInterruptedOnObjects", resourceCulture);
            }
        }
        
        internal static string MeshingNotStartedOnBodies {
            get {
                return ResourceManager.GetString("MeshingNotStartedOnBodies", resourceCulture);
            }
        }
        
        internal static string MeshingNotStartedOnBody {
            get {
                return ResourceManager.GetString("MeshingNotStartedOnBody", resourceCulture);
            }
        }
        
        internal static string MeshingOfBodyInterrupted {
            get {
                return ResourceManager.GetString("MeshingOfBodyInterrupted", resourceCulture);
            }
        }
        
        internal static string MeshingResultsCreated {
            get {
                return ResourceManager.GetString("MeshingResultsCreated", resourceCulture);
            }
        }
        
        internal static string MeshingResultsDeleted {
            get {
                return ResourceManager.GetString("MeshingResultsDeleted", resourceCulture);
            }
        }
        
        internal static string MeshingResultsDeletedBodiesCount {
            get {
                return ResourceManager.GetString("MeshingResultsDeletedBodiesCount", resourceCulture);
            }
        }
        
        internal static string MeshingResultsDeletedBodyCount {
            get {
                return ResourceManager.GetString("MeshingResultsDeletedBodyCount", resourceCulture);
            }
        }
        
        internal static string MeshingResultsDeletedEdgeCount {
            get {
                return ResourceManager.GetString("MeshingResultsDeletedEdgeCount", resourceCulture);
            }
        }
        
        internal static string MeshingResultsDeletedEdgesCount {
            get {
                return ResourceManager.GetString("MeshingResultsDeletedEdgesCount", resourceCulture);
            }
        }
        
        internal static string MeshingResultsDeletedFaceCount {
            get {
                return ResourceManager.GetString("MeshingResultsDeletedFaceCount", resourceCulture);
            }
        }
        
        internal static string MeshingResultsDeletedFacesCount {
            get {
                return ResourceManager.GetString("MeshingResultsDeletedFacesCount", resourceCulture);
            }
        }
        
        internal static string MeshingResultsModified {
            get {
                return ResourceManager.GetString("MeshingResultsModified", resourceCulture);
            }
        }
        
        internal static string MeshingStateLoggingSuccess {
            get {
                return ResourceManager.GetString("MeshingStateLoggingSuccess", resourceCulture);
            }
        }
        
        internal static string MORPH_NOAREAELEMS {
            get {
                return ResourceManager.GetString("MORPH_NOAREAELEMS", resourceCulture);
            }
        }
        
        internal static string MORPH_NOMIXED {
            get {
                return ResourceManager.GetString("MORPH_NOMIXED", resourceCulture);
            }
        }
        
        internal static string MORPH_NON_PLANAR {
            get {
                return ResourceManager.GetString("MORPH_NON_PLANAR", resourceCulture);
            }
        }
        
        internal static string MORPH_NON_TET_REMESH {
            get {
                return ResourceManager.GetString("MORPH_NON_TET_REMESH", resourceCulture);
            }
        }
        
        internal static string MORPH_NOVOLUMEELEMS {
            get {
                return ResourceManager.GetString("MORPH_NOVOLUMEELEMS", resourceCulture);
            }
        }
        
        internal static string MORPH_SHAPETESTFAIL {
            get {
                return ResourceManager.GetString("MORPH_SHAPETESTFAIL", resourceCulture);
            }
        }
        
        internal static string MORPH_SINGULARITY {
            get {
                return ResourceManager.GetString("MORPH_SINGULARITY", resourceCulture);
            }
        }
        
        internal static string MORPH_TRI_CREATED {
            get {
                return ResourceManager.GetString("MORPH_TRI_CREATED", resourceCulture);
            }
        }
        
        internal static string MORPH_UNKNOWN_ERROR {
            get {
                return ResourceManager.GetString("MORPH_UNKNOWN_ERROR", resourceCulture);
            }
        }
        
        internal static string PINCH_CONVERT_QUAD {
            get {
                return ResourceManager.GetString("PINCH_CONVERT_QUAD", resourceCulture);
            }
        }
        
        internal static string PINCH_MERGE_TOO_CONSTRAINED {
            get {
                return ResourceManager.GetString("PINCH_MERGE_TOO_CONSTRAINED", resourceCulture);
            }
        }
        
        internal static string PINCH_MERGE_TOO_SMALL_TOL {
            get {
                return ResourceManager.GetString("PINCH_MERGE_TOO_SMALL_TOL", resourceCulture);
            }
        }
        
        internal static string PINCH_MESH_QUALITY {
            get {
                return ResourceManager.GetString("PINCH_MESH_QUALITY", resourceCulture);
            }
        }
        
        internal static string PINCH_NO_MASTER {
            get {
                return ResourceManager.GetString("PINCH_NO_MASTER", resourceCulture);
            }
        }
        
        internal static string PINCH_NO_SLAVE {
            get {
                return ResourceManager.GetString("PINCH_NO_SLAVE", resourceCulture);
            }
        }
        
        internal static string PINCH_PREPARATION {
            get {
                return ResourceManager.GetString("PINCH_PREPARATION", resourceCulture);
            }
        }
        
        internal static string PINCH_QUAD_FAIL {
            get {
                return ResourceManager.GetString("PINCH_QUAD_FAIL", resourceCulture);
            }
        }
        
        internal static string PINCH_SAVE {
            get {
                return ResourceManager.GetString("PINCH_SAVE", resourceCulture);
            }
        }
        
        internal static string PINCH_SIZE_DIFFERENCE {
            get {
                return ResourceManager.GetString("PINCH_SIZE_DIFFERENCE", resourceCulture);
            }
        }
        
        internal static string PINCH_SNAP_TO_BND {
            get {
                return ResourceManager.GetString("PINCH_SNAP_TO_BND", resourceCulture);
            }
        }
        
        internal static string PINCH_TOL_LARGE_SIZE {
            get {
                return ResourceManager.GetString("PINCH_TOL_LARGE_SIZE", resourceCulture);
            }
        }
        
        internal static string QMAP_CANT_PARAMETERIZE {
            get {
                return ResourceManager.GetString("QMAP_CANT_PARAMETERIZE", resourceCulture);
            }
        }
        
        internal static string QMAP_NARROW_CHANNEL {
            get {
                return ResourceManager.GetString("QMAP_NARROW_CHANNEL", resourceCulture);
            }
        }
        
        internal static string QMAP_NOT_ENOUGH_LINES {
            get {
                return ResourceManager.GetString("QMAP_NOT_ENOUGH_LINES", resourceCulture);
            }
        }
        
        internal static string QMAP_OPEN_SURFACE {
            get {
                return ResourceManager.GetString("QMAP_OPEN_SURFACE", resourceCulture);
            }
        }
        
        internal static string QMAP_UNKNOWN_ERROR {
            get {
                return ResourceManager.GetString("QMAP_UNKNOWN_ERROR", resourceCulture);
            }
        }
        
        internal static string REF_CANNOT_FIND_TRI {
            get {
                return ResourceManager.GetString("REF_CANNOT_FIND_TRI", resourceCulture);
            }
        }
        
        internal static string REF_CANT_RETAIN_QUADS {
            get {
                return ResourceManager.GetString("REF_CANT_RETAIN_QUADS", resourceCulture);
            }
        }
        
        internal static string REF_DETACHED_CLEANUP {
            get {
                return ResourceManager.GetString("REF_DETACHED_CLEANUP", resourceCulture);
            }
        }
        
        internal static string REF_ELEMS_NOT_SELECTED {
            get {
                return ResourceManager.GetString("REF_ELEMS_NOT_SELECTED", resourceCulture);
            }
        }
        
        internal static string REF_ILLEGAL_VOLUME_ELEM {
            get {
                return ResourceManager.GetString("REF_ILLEGAL_VOLUME_ELEM", resourceCulture);
            }
        }
        
        internal static string REF_INVALID_MARKED_NODES {
            get {
                return ResourceManager.GetString("REF_INVALID_MARKED_NODES", resourceCulture);
            }
        }
        
        internal static string REF_INVALID_MARKED_NODES_HEX {
            get {
                return ResourceManager.GetString("REF_INVALID_MARKED_NODES_HEX", resourceCulture);
            }
        }
        
        internal static string REF_POOR_QUAD_SPLIT {
            get {
                return ResourceManager.GetString("REF_POOR_QUAD_SPLIT", resourceCulture);
            }
        }
        
        internal static string REF_REFINE_LEADS_TO_INVERT {
            get {
                return ResourceManager.GetString("REF_REFINE_LEADS_TO_INVERT", resourceCulture);
            }
        }
        
        internal static string REF_TRANS_QUAD_IN_TRI_MESH {
            get {
                return ResourceManager.GetString("REF_TRANS_QUAD_IN_TRI_MESH", resourceCulture);
            }
        }
        
        internal static string REF_TRI_IN_RETAIN_QUADS {
            get {
                return ResourceManager.GetString("REF_TRI_IN_RETAIN_QUADS", resourceCulture);
            }
        }
        
        internal static string REF_TWO_EDGE_RETAIN {
            get {
                return ResourceManager.GetString("REF_TWO_EDGE_RETAIN", resourceCulture);
            }
        }
        
        internal static string REF_UNSUPPORTED_VOLUME_ELEM {
            get {
                return ResourceManager.GetString("REF_UNSUPPORTED_VOLUME_ELEM", resourceCulture);
            }
        }
        
        internal static string RegionMeshLogError {
            get {
                return ResourceManager.GetString("RegionMeshLogError", resourceCulture);
            }
        }
        
        internal static string RegionMeshLoggingSuccess {
            get {
                return ResourceManager.GetString("RegionMeshLoggingSuccess", resourceCulture);
            }
        }
        
        internal static string RemovedBodiesFromMesh {
            get {
                return ResourceManager.GetString("RemovedBodiesFromMesh", resourceCulture);
            }
        }
        
        internal static string RemovedBodyFromMesh {
            get {
                return ResourceManager.GetString("RemovedBodyFromMesh", resourceCulture);
            }
        }
        
        internal static string RemovedFaceFromMesh {
            get {
                return ResourceManager.GetString("RemovedFaceFromMesh", resourceCulture);
            }
        }
        
        internal static string RemovedFacesFromMesh {
            get {
                return ResourceManager.GetString("RemovedFacesFromMesh", resourceCulture);
            }
        }
        
        internal static string SHAPE_ERROR_ANGLE_DEVIATION {
            get {
                return ResourceManager.GetString("SHAPE_ERROR_ANGLE_DEVIATION", resourceCulture);
            }
        }
        
        internal static string SHAPE_ERROR_ASPECT_RATIO {
            get {
                return ResourceManager.GetString("SHAPE_ERROR_ASPECT_RATIO", resourceCulture);
            }
        }
        
        internal static string SHAPE_ERROR_EDGE_LENGTH {
            get {
                return ResourceManager.GetString("SHAPE_ERROR_EDGE_LENGTH", resourceCulture);
            }
        }
        
        internal static string SHAPE_ERROR_EDGE_STRAIGHT {
            get {
                return ResourceManager.GetString("SHAPE_ERROR_EDGE_STRAIGHT", resourceCulture);
            }
        }
        
        internal static string SHAPE_ERROR_ELEM_VOLUME {
            get {
                return ResourceManager.GetString("SHAPE_ERROR_ELEM_VOLUME", resourceCulture);
            }
        }
        
        internal static string SHAPE_ERROR_FACE_ANGLE {
            get {
                return ResourceManager.GetString("SHAPE_ERROR_FACE_ANGLE", resourceCulture);
            }
        }
        
        internal static string SHAPE_ERROR_FACE_AREA {
            get {
                return ResourceManager.GetString("SHAPE_ERROR_FACE_AREA", resourceCulture);
            }
        }
        
        internal static string SHAPE_ERROR_JACOBIAN_RATIO {
            get {
                return ResourceManager.GetString("SHAPE_ERROR_JACOBIAN_RATIO", resourceCulture);
            }
        }
        
        internal static string SHAPE_ERROR_MID_ANG {
            get {
                return ResourceManager.GetString("SHAPE_ERROR_MID_ANG", resourceCulture);
            }
        }
        
        internal static string SHAPE_ERROR_MID_PAR {
            get {
                return ResourceManager.GetString("SHAPE_ERROR_MID_PAR", resourceCulture);
            }
        }
        
        internal static string SHAPE_ERROR_ORTHOGONAL {
            get {
                return ResourceManager.GetString("SHAPE_ERROR_ORTHOGONAL", resourceCulture);
            }
        }
        
        internal static string SHAPE_ERROR_QUAD_PARALLEL {
            get {
                return ResourceManager.GetString("SHAPE_ERROR_QUAD_PARALLEL", resourceCulture);
            }
        }
        
        internal static string SHAPE_ERROR_WARPING {
            get {
                return ResourceManager.GetString("SHAPE_ERROR_WARPING", resourceCulture);
            }
        }
        
        internal static string SHAPE_ERROR_WB_REGULAR {
            get {
                return ResourceManager.GetString("SHAPE_ERROR_WB_REGULAR", resourceCulture);
            }
        }
        
        internal static string SHAPE_WARNING_ANGLE_DEVIATION {
            get {
                return ResourceManager.GetString("SHAPE_WARNING_ANGLE_DEVIATION", resourceCulture);
            }
        }
        
        internal static string SHAPE_WARNING_ASPECT_RATIO {
            get {
                return ResourceManager.GetString("SHAPE_WARNING_ASPECT_RATIO", resourceCulture);
            }
        }
        
        internal static string SHAPE_WARNING_EDGE_LENGTH {
            get {
                return ResourceManager.GetString("SHAPE_WARNING_EDGE_LENGTH", resourceCulture);
            }
        }
        
        internal static string SHAPE_WARNING_EDGE_STRAIGHT {
            get {
                return ResourceManager.GetString("SHAPE_WARNING_EDGE_STRAIGHT", resourceCulture);
            }
        }
        
        internal static string SHAPE_WARNING_ELEM_VOLUME {
            get {
                return ResourceManager.GetString("SHAPE_WARNING_ELEM_VOLUME", resourceCulture);
            }
        }
        
        internal static string SHAPE_WARNING_FACE_ANGLE {
            get {
                return ResourceManager.GetString("SHAPE_WARNING_FACE_ANGLE", resourceCulture);
            }
        }
        
        internal static string SHAPE_WARNING_FACE_AREA {
            get {
                return ResourceManager.GetString("SHAPE_WARNING_FACE_AREA", resourceCulture);
            }
        }
        
        internal static string SHAPE_WARNING_JACOBIAN_RATIO {
            get {
                return ResourceManager.GetString("SHAPE_WARNING_JACOBIAN_RATIO", resourceCulture);
            }
        }
        
        internal static string SHAPE_WARNING_MID_ANG {
            get {
                return ResourceManager.GetString("SHAPE_WARNING_MID_ANG", resourceCulture);
            }
        }
    }
}
#pragma warning restore 1591
