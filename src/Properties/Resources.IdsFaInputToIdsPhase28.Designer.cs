namespace LorlaLin.Properties {
    internal partial class Resources {
        
        internal static string IDS_FA_INPUT_FAILURE_INVALID_MESH_SETTINGS_FOR_SHAPE {
            get {
                return ResourceManager.GetString("IDS_FA_INPUT_FAILURE_INVALID_MESH_SETTINGS_FOR_SHAPE", resourceCulture);
            }
        }
        
        internal static string IDS_FA_INPUT_FAILURE_INVALID_OBJECT_WITH_MESH_REFINEMENT {
            get {
                return ResourceManager.GetString("IDS_FA_INPUT_FAILURE_INVALID_OBJECT_WITH_MESH_REFINEMENT", resourceCulture);
            }
        }
        
        internal static string IDS_FA_INPUT_FAILURE_MESH_CONNECTION__MISSING_GEOMETRY {
            get {
                return ResourceManager.GetString("IDS_FA_INPUT_FAILURE_MESH_CONNECTION__MISSING_GEOMETRY", resourceCulture);
            }
        }
        
        internal static string IDS_FA_INPUT_FAILURE_MESH_CONNECTION__ZERO_SHEET_THICKNESS {
            get {
                return ResourceManager.GetString("IDS_FA_INPUT_FAILURE_MESH_CONNECTION__ZERO_SHEET_THICKNESS", resourceCulture);
            }
        }
        
        internal static string IDS_FA_INPUT_MESH_MAXFACESIZE_INVALID {
            get {
                return ResourceManager.GetString("IDS_FA_INPUT_MESH_MAXFACESIZE_INVALID", resourceCulture);
            }
        }
        
        internal static string IDS_FA_INPUT_MESH_MAXSIZE_INVALID {
            get {
                return ResourceManager.GetString("IDS_FA_INPUT_MESH_MAXSIZE_INVALID", resourceCulture);
            }
        }
        
        internal static string IDS_FA_INPUT_MESH_MINSIZE_INVALID {
            get {
                return ResourceManager.GetString("IDS_FA_INPUT_MESH_MINSIZE_INVALID", resourceCulture);
            }
        }
        
        internal static string IDS_FA_INPUT_WORKSHEET_INVALID {
            get {
                return ResourceManager.GetString("IDS_FA_INPUT_WORKSHEET_INVALID", resourceCulture);
            }
        }
        
        internal static string IDS_FA_INTERFACE_NOT_SUPPORTED__MESHER {
            get {
                return ResourceManager.GetString("IDS_FA_INTERFACE_NOT_SUPPORTED__MESHER", resourceCulture);
            }
        }
        
        internal static string IDS_FA_LICENSE_NOT_AVAILABLE__MESHER__BROWSE_ONLY {
            get {
                return ResourceManager.GetString("IDS_FA_LICENSE_NOT_AVAILABLE__MESHER__BROWSE_ONLY", resourceCulture);
            }
        }
        
        internal static string IDS_FA_LICENSE_NOT_AVAILABLE__MESHER__MESH_CONTROLS {
            get {
                return ResourceManager.GetString("IDS_FA_LICENSE_NOT_AVAILABLE__MESHER__MESH_CONTROLS", resourceCulture);
            }
        }
        
        internal static string IDS_FA_LICENSE_NOT_AVAILABLE__MESHER__MESH_CONTROLS_HEX_DOMINANT {
            get {
                return ResourceManager.GetString("IDS_FA_LICENSE_NOT_AVAILABLE__MESHER__MESH_CONTROLS_HEX_DOMINANT", resourceCulture);
            }
        }
        
        internal static string IDS_FA_LICENSE_NOT_AVAILABLE__MESHER__SHEETS {
            get {
                return ResourceManager.GetString("IDS_FA_LICENSE_NOT_AVAILABLE__MESHER__SHEETS", resourceCulture);
            }
        }
        
        internal static string IDS_FA_LICENSE_NOT_AVAILABLE__MESHER__TOO_MANY_ELEMENTS {
            get {
                return ResourceManager.GetString("IDS_FA_LICENSE_NOT_AVAILABLE__MESHER__TOO_MANY_ELEMENTS", resourceCulture);
            }
        }
        
        internal static string IDS_FA_LICENSE_NOT_AVAILABLE__MESHER__TOO_MANY_NODES {
            get {
                return ResourceManager.GetString("IDS_FA_LICENSE_NOT_AVAILABLE__MESHER__TOO_MANY_NODES", resourceCulture);
            }
        }
        
        internal static string IDS_FA_MESHRENUMBERING_NODE_ELEMENT_MISSINGINPUT {
            get {
                return ResourceManager.GetString("IDS_FA_MESHRENUMBERING_NODE_ELEMENT_MISSINGINPUT", resourceCulture);
            }
        }
        
        internal static string IDS_FA_MESHRENUMBERING_NODE_INPUT {
            get {
                return ResourceManager.GetString("IDS_FA_MESHRENUMBERING_NODE_INPUT", resourceCulture);
            }
        }
        
        internal static string IDS_FA_MESHRENUMBERING_SCOPING_PART {
            get {
                return ResourceManager.GetString("IDS_FA_MESHRENUMBERING_SCOPING_PART", resourceCulture);
            }
        }
        
        internal static string IDS_FA_MESHRENUMBERING_SCOPING_REMOTE_POINT {
            get {
                return ResourceManager.GetString("IDS_FA_MESHRENUMBERING_SCOPING_REMOTE_POINT", resourceCulture);
            }
        }
        
        internal static string IDS_FA_PROCESS_FAILURE__CONTROL_ON_CONFLICTING_MESHERS {
            get {
                return ResourceManager.GetString("IDS_FA_PROCESS_FAILURE__CONTROL_ON_CONFLICTING_MESHERS", resourceCulture);
            }
        }
        
        internal static string IDS_FA_PROCESS_FAILURE__GASKET_MESH_CONTROL {
            get {
                return ResourceManager.GetString("IDS_FA_PROCESS_FAILURE__GASKET_MESH_CONTROL", resourceCulture);
            }
        }
        
        internal static string IDS_FA_PROCESS_FAILURE__INVALID_METHOD_CONTROL__ON_RIGID {
            get {
                return ResourceManager.GetString("IDS_FA_PROCESS_FAILURE__INVALID_METHOD_CONTROL__ON_RIGID", resourceCulture);
            }
        }
        
        internal static string IDS_FA_PROCESS_FAILURE__LOAD_TRANSFER__CFX__FAILED {
            get {
                return ResourceManager.GetString("IDS_FA_PROCESS_FAILURE__LOAD_TRANSFER__CFX__FAILED", resourceCulture);
            }
        }
        
        internal static string IDS_FA_PROCESS_FAILURE__MANUAL_MESH_LOW_ORDER_CONVERGENCE {
            get {
                return ResourceManager.GetString("IDS_FA_PROCESS_FAILURE__MANUAL_MESH_LOW_ORDER_CONVERGENCE", resourceCulture);
            }
        }
        
        internal static string IDS_FA_PROCESS_FAILURE__MANUAL_MESH_LOW_ORDER_REFINEMENT {
            get {
                return ResourceManager.GetString("IDS_FA_PROCESS_FAILURE__MANUAL_MESH_LOW_ORDER_REFINEMENT", resourceCulture);
            }
        }
        
        internal static string IDS_FA_PROCESS_FAILURE__MANUAL_MESH_REFINEMENT {
            get {
                return ResourceManager.GetString("IDS_FA_PROCESS_FAILURE__MANUAL_MESH_REFINEMENT", resourceCulture);
            }
        }
        
        internal static string IDS_FA_PROCESS_FAILURE__MANUAL_MESH_WIRE_REFINEMENT {
            get {
                return ResourceManager.GetString("IDS_FA_PROCESS_FAILURE__MANUAL_MESH_WIRE_REFINEMENT", resourceCulture);
            }
        }
        
        internal static string IDS_FA_PROCESS_FAILURE__MAPMESH_SPECIFY_OVERLAP {
            get {
                return ResourceManager.GetString("IDS_FA_PROCESS_FAILURE__MAPMESH_SPECIFY_OVERLAP", resourceCulture);
            }
        }
        
        internal static string IDS_FA_PROCESS_FAILURE__MESH_AUTOBLOCKER_ON_2D_ANALYSIS {
            get {
                return ResourceManager.GetString("IDS_FA_PROCESS_FAILURE__MESH_AUTOBLOCKER_ON_2D_ANALYSIS", resourceCulture);
            }
        }
        
        internal static string IDS_FA_PROCESS_FAILURE__MESH_AUTOBLOCKER_ON_64_BIT {
            get {
                return ResourceManager.GetString("IDS_FA_PROCESS_FAILURE__MESH_AUTOBLOCKER_ON_64_BIT", resourceCulture);
            }
        }
        
        internal static string IDS_FA_PROCESS_FAILURE__MESH_AUTOBLOCKER_ON_MIXED_SHEET_WIRE {
            get {
                return ResourceManager.GetString("IDS_FA_PROCESS_FAILURE__MESH_AUTOBLOCKER_ON_MIXED_SHEET_WIRE", resourceCulture);
            }
        }
        
        internal static string IDS_FA_PROCESS_FAILURE__MESH_AUTOBLOCKER_ON_UNIX {
            get {
                return ResourceManager.GetString("IDS_FA_PROCESS_FAILURE__MESH_AUTOBLOCKER_ON_UNIX", resourceCulture);
            }
        }
        
        internal static string IDS_FA_PROCESS_FAILURE__MESH_AUTOBLOCKER_SIZE_INVALID {
            get {
                return ResourceManager.GetString("IDS_FA_PROCESS_FAILURE__MESH_AUTOBLOCKER_SIZE_INVALID", resourceCulture);
            }
        }
        
        internal static string IDS_FA_PROCESS_FAILURE__MESH_AUTOBLOCKER_SIZE_MINMAXMIXUP {
            get {
                return ResourceManager.GetString("IDS_FA_PROCESS_FAILURE__MESH_AUTOBLOCKER_SIZE_MINMAXMIXUP", resourceCulture);
            }
        }
        
        internal static string IDS_FA_PROCESS_FAILURE__MESH_CONTACT_SIZE_CONTROL__NO_CONTACT_REGION {
            get {
                return ResourceManager.GetString("IDS_FA_PROCESS_FAILURE__MESH_CONTACT_SIZE_CONTROL__NO_CONTACT_REGION", resourceCulture);
            }
        }
        
        internal static string IDS_FA_PROCESS_FAILURE__MESH_GAP_SIZE_CONTROL__NO_ENCLOSURE_AIRBODY {
            get {
                return ResourceManager.GetString("IDS_FA_PROCESS_FAILURE__MESH_GAP_SIZE_CONTROL__NO_ENCLOSURE_AIRBODY", resourceCulture);
            }
        }
        
        internal static string IDS_FA_PROCESS_FAILURE__MESH_GAP_SIZE_CONTROL__NO_VALID_GAP_PARTS {
            get {
                return ResourceManager.GetString("IDS_FA_PROCESS_FAILURE__MESH_GAP_SIZE_CONTROL__NO_VALID_GAP_PARTS", resourceCulture);
            }
        }
        
        internal static string IDS_FA_PROCESS_FAILURE__MESH_HEX_DOMINANT_WITH_ENCLOSURE {
            get {
                return ResourceManager.GetString("IDS_FA_PROCESS_FAILURE__MESH_HEX_DOMINANT_WITH_ENCLOSURE", resourceCulture);
            }
        }
        
        internal static string IDS_FA_PROCESS_FAILURE__MESH_INFLATION__INVALID_ALGORITHM {
            get {
                return ResourceManager.GetString("IDS_FA_PROCESS_FAILURE__MESH_INFLATION__INVALID_ALGORITHM", resourceCulture);
            }
        }
        
        internal static string IDS_FA_PROCESS_FAILURE__MESH_INFLATION__INVALID_METHOD {
            get {
                return ResourceManager.GetString("IDS_FA_PROCESS_FAILURE__MESH_INFLATION__INVALID_METHOD", resourceCulture);
            }
        }
        
        internal static string IDS_FA_PROCESS_FAILURE__MESH_INFLATION__INVALID_TOPOLOGY {
            get {
                return ResourceManager.GetString("IDS_FA_PROCESS_FAILURE__MESH_INFLATION__INVALID_TOPOLOGY", resourceCulture);
            }
        }
        
        internal static string IDS_FA_PROCESS_FAILURE__MESH_INFLATION__MIXED {
            get {
                return ResourceManager.GetString("IDS_FA_PROCESS_FAILURE__MESH_INFLATION__MIXED", resourceCulture);
            }
        }
        
        internal static string IDS_FA_PROCESS_FAILURE__MESH_INFLATION__NO_BOUNDARY {
            get {
                return ResourceManager.GetString("IDS_FA_PROCESS_FAILURE__MESH_INFLATION__NO_BOUNDARY", resourceCulture);
            }
        }
        
        internal static string IDS_FA_PROCESS_FAILURE__MESH_INFLATION__NO_FACES {
            get {
                return ResourceManager.GetString("IDS_FA_PROCESS_FAILURE__MESH_INFLATION__NO_FACES", resourceCulture);
            }
        }
        
        internal static string IDS_FA_PROCESS_FAILURE__MESH_INFLATION__NO_HEIGHT {
            get {
                return ResourceManager.GetString("IDS_FA_PROCESS_FAILURE__MESH_INFLATION__NO_HEIGHT", resourceCulture);
            }
        }
        
        internal static string IDS_FA_PROCESS_FAILURE__MESH_INFLATION__NO_THICKNESS {
            get {
                return ResourceManager.GetString("IDS_FA_PROCESS_FAILURE__MESH_INFLATION__NO_THICKNESS", resourceCulture);
            }
        }
        
        internal static string IDS_FA_PROCESS_FAILURE__MESH_LOW_ORDER_MANUAL_REFINEMENT {
            get {
                return ResourceManager.GetString("IDS_FA_PROCESS_FAILURE__MESH_LOW_ORDER_MANUAL_REFINEMENT", resourceCulture);
            }
        }
        
        internal static string IDS_FA_PROCESS_FAILURE__MESH_MANUAL_REFINEMENT {
            get {
                return ResourceManager.GetString("IDS_FA_PROCESS_FAILURE__MESH_MANUAL_REFINEMENT", resourceCulture);
            }
        }
        
        internal static string IDS_FA_PROCESS_FAILURE__MESH_MATCH_CONTROL__INVALID {
            get {
                return ResourceManager.GetString("IDS_FA_PROCESS_FAILURE__MESH_MATCH_CONTROL__INVALID", resourceCulture);
            }
        }
        
        internal static string IDS_FA_PROCESS_FAILURE__MESH_MATCH_CONTROL__NO_SECTOR_Z {
            get {
                return ResourceManager.GetString("IDS_FA_PROCESS_FAILURE__MESH_MATCH_CONTROL__NO_SECTOR_Z", resourceCulture);
            }
        }
        
        internal static string IDS_FA_PROCESS_FAILURE__MESH_MAX_NUM_ELEMENTS__ZERO {
            get {
                return ResourceManager.GetString("IDS_FA_PROCESS_FAILURE__MESH_MAX_NUM_ELEMENTS__ZERO", resourceCulture);
            }
        }
        
        internal static string IDS_FA_PROCESS_FAILURE__MESH_METHOD_SOLID_SHEET {
            get {
                return ResourceManager.GetString("IDS_FA_PROCESS_FAILURE__MESH_METHOD_SOLID_SHEET", resourceCulture);
            }
        }
        
        internal static string IDS_FA_PROCESS_FAILURE__MESH_MIXING_CONTROLS_WITH_MIXED_METHODS {
            get {
                return ResourceManager.GetString("IDS_FA_PROCESS_FAILURE__MESH_MIXING_CONTROLS_WITH_MIXED_METHODS", resourceCulture);
            }
        }
        
        internal static string IDS_FA_PROCESS_FAILURE__MESH_REFINEMENT {
            get {
                return ResourceManager.GetString("IDS_FA_PROCESS_FAILURE__MESH_REFINEMENT", resourceCulture);
            }
        }
        
        internal static string IDS_FA_PROCESS_FAILURE__MESH_SIZE_CONTROL__GROWTHRATE_INVALID {
            get {
                return ResourceManager.GetString("IDS_FA_PROCESS_FAILURE__MESH_SIZE_CONTROL__GROWTHRATE_INVALID", resourceCulture);
            }
        }
        
        internal static string IDS_FA_PROCESS_FAILURE__MESH_SIZE_CONTROL__INVALID {
            get {
                return ResourceManager.GetString("IDS_FA_PROCESS_FAILURE__MESH_SIZE_CONTROL__INVALID", resourceCulture);
            }
        }
        
        internal static string IDS_FA_PROCESS_FAILURE__MESH_SIZE_CONTROL__INVALID_GEOM_SELECTION {
            get {
                return ResourceManager.GetString("IDS_FA_PROCESS_FAILURE__MESH_SIZE_CONTROL__INVALID_GEOM_SELECTION", resourceCulture);
            }
        }
        
        internal static string IDS_FA_PROCESS_FAILURE__MESH_SIZE_CONTROL__NO_BIAS {
            get {
                return ResourceManager.GetString("IDS_FA_PROCESS_FAILURE__MESH_SIZE_CONTROL__NO_BIAS", resourceCulture);
            }
        }
        
        internal static string IDS_FA_PROCESS_FAILURE__MESH_SIZE_CONTROL__NO_SPHERECENTER {
            get {
                return ResourceManager.GetString("IDS_FA_PROCESS_FAILURE__MESH_SIZE_CONTROL__NO_SPHERECENTER", resourceCulture);
            }
        }
        
        internal static string IDS_FA_PROCESS_FAILURE__MESH_SIZE_CONTROL__SIZE_INVALID {
            get {
                return ResourceManager.GetString("IDS_FA_PROCESS_FAILURE__MESH_SIZE_CONTROL__SIZE_INVALID", resourceCulture);
            }
        }
        
        internal static string IDS_FA_PROCESS_FAILURE__MESH_TETRA_SIZE_MINMAXMIXUP {
            get {
                return ResourceManager.GetString("IDS_FA_PROCESS_FAILURE__MESH_TETRA_SIZE_MINMAXMIXUP", resourceCulture);
            }
        }
        
        internal static string IDS_FA_PROCESS_FAILURE__MESH_WIRE_MANUAL_REFINEMENT {
            get {
                return ResourceManager.GetString("IDS_FA_PROCESS_FAILURE__MESH_WIRE_MANUAL_REFINEMENT", resourceCulture);
            }
        }
        
        internal static string IDS_FA_PROCESS_FAILURE__MESHER {
            get {
                return ResourceManager.GetString("IDS_FA_PROCESS_FAILURE__MESHER", resourceCulture);
            }
        }
        
        internal static string IDS_FA_PROCESS_FAILURE__MESHER__OUT_OF_MEMORY {
            get {
                return ResourceManager.GetString("IDS_FA_PROCESS_FAILURE__MESHER__OUT_OF_MEMORY", resourceCulture);
            }
        }
        
        internal static string IDS_FA_PROCESS_FAILURE__MESHER__SIZE_INFLUENCE_GSF_OFF {
            get {
                return ResourceManager.GetString("IDS_FA_PROCESS_FAILURE__MESHER__SIZE_INFLUENCE_GSF_OFF", resourceCulture);
            }
        }
        
        internal static string IDS_FA_PROCESS_FAILURE__MESHER__SLAVE_ON_MASTER {
            get {
                return ResourceManager.GetString("IDS_FA_PROCESS_FAILURE__MESHER__SLAVE_ON_MASTER", resourceCulture);
            }
        }
        
        internal static string IDS_FA_PROCESS_FAILURE__MESHER__UNATTACHED_MESH_CONTROL {
            get {
                return ResourceManager.GetString("IDS_FA_PROCESS_FAILURE__MESHER__UNATTACHED_MESH_CONTROL", resourceCulture);
            }
        }
        
        internal static string IDS_FA_PROCESS_FAILURE__MESHER_AUTOBLOCKER_UNDERDEFINED_ENVIRONMENT {
            get {
                return ResourceManager.GetString("IDS_FA_PROCESS_FAILURE__MESHER_AUTOBLOCKER_UNDERDEFINED_ENVIRONMENT", resourceCulture);
            }
        }
        
        internal static string IDS_FA_PROCESS_FAILURE__MESHER_CATASTROPHIC_EXCEPTION {
            get {
                return ResourceManager.GetString("IDS_FA_PROCESS_FAILURE__MESHER_CATASTROPHIC_EXCEPTION", resourceCulture);
            }
        }
        
        internal static string IDS_FA_PROCESS_FAILURE__MESHER_CONTROL_HAS_UNDEFINED_INPUT {
            get {
                return ResourceManager.GetString("IDS_FA_PROCESS_FAILURE__MESHER_CONTROL_HAS_UNDEFINED_INPUT", resourceCulture);
            }
        }
        
        internal static string IDS_FA_PROCESS_FAILURE__MESHER_MIXED_ORDER_BBB {
            get {
                return ResourceManager.GetString("IDS_FA_PROCESS_FAILURE__MESHER_MIXED_ORDER_BBB", resourceCulture);
            }
        }
        
        internal static string IDS_FA_PROCESS_FAILURE__MESHER_NO_INFLATION {
            get {
                return ResourceManager.GetString("IDS_FA_PROCESS_FAILURE__MESHER_NO_INFLATION", resourceCulture);
            }
        }
        
        internal static string IDS_FA_PROCESS_FAILURE__MESHER_OUT_OF_DISK_SPACE {
            get {
                return ResourceManager.GetString("IDS_FA_PROCESS_FAILURE__MESHER_OUT_OF_DISK_SPACE", resourceCulture);
            }
        }
        
        internal static string IDS_FA_PROCESS_FAILURE__MESHER_OUT_OF_MEMORY {
            get {
                return ResourceManager.GetString("IDS_FA_PROCESS_FAILURE__MESHER_OUT_OF_MEMORY", resourceCulture);
            }
        }
        
        internal static string IDS_FA_PROCESS_FAILURE__MESHER_PERIODIC_AND_HEXDOM {
            get {
                return ResourceManager.GetString("IDS_FA_PROCESS_FAILURE__MESHER_PERIODIC_AND_HEXDOM", resourceCulture);
            }
        }
        
        internal static string IDS_FA_PROCESS_FAILURE__MESHER_REFINE_POST_CONNECTION {
            get {
                return ResourceManager.GetString("IDS_FA_PROCESS_FAILURE__MESHER_REFINE_POST_CONNECTION", resourceCulture);
            }
        }
        
        internal static string IDS_FA_PROCESS_FAILURE__MESHER_SEE_FEEDBACK {
            get {
                return ResourceManager.GetString("IDS_FA_PROCESS_FAILURE__MESHER_SEE_FEEDBACK", resourceCulture);
            }
        }
        
        internal static string IDS_FA_PROCESS_FAILURE__MESHER_SYMMETRY_ACROSS_PARTS {
            get {
                return ResourceManager.GetString("IDS_FA_PROCESS_FAILURE__MESHER_SYMMETRY_ACROSS_PARTS", resourceCulture);
            }
        }
        
        internal static string IDS_FA_PROCESS_FAILURE__MESHER_THIN_PREVIEW {
            get {
                return ResourceManager.GetString("IDS_FA_PROCESS_FAILURE__MESHER_THIN_PREVIEW", resourceCulture);
            }
        }
        
        internal static string IDS_FA_PROCESS_FAILURE__MESHER_UNDEFINED_ERROR {
            get {
                return ResourceManager.GetString("IDS_FA_PROCESS_FAILURE__MESHER_UNDEFINED_ERROR", resourceCulture);
            }
        }
        
        internal static string IDS_FA_PROCESS_FAILURE__MESHER_UNSUPPORTED_SURFACE_PREVIEW {
            get {
                return ResourceManager.GetString("IDS_FA_PROCESS_FAILURE__MESHER_UNSUPPORTED_SURFACE_PREVIEW", resourceCulture);
            }
        }
        
        internal static string IDS_FA_PROCESS_FAILURE__MESHER_WIRE_NOT_CIRCLE_ARC_LINE {
            get {
                return ResourceManager.GetString("IDS_FA_PROCESS_FAILURE__MESHER_WIRE_NOT_CIRCLE_ARC_LINE", resourceCulture);
            }
        }
        
        internal static string IDS_FA_PROCESS_FAILURE__MESHER_WRAP_SAME_PRIORITY {
            get {
                return ResourceManager.GetString("IDS_FA_PROCESS_FAILURE__MESHER_WRAP_SAME_PRIORITY", resourceCulture);
            }
        }
        
        internal static string IDS_FA_PROCESS_FAILURE__MESHER_WRAP_UNATTACHED {
            get {
                return ResourceManager.GetString("IDS_FA_PROCESS_FAILURE__MESHER_WRAP_UNATTACHED", resourceCulture);
            }
        }
        
        internal static string IDS_FA_PROCESS_FAILURE__MESHER_ZERO_NODES {
            get {
                return ResourceManager.GetString("IDS_FA_PROCESS_FAILURE__MESHER_ZERO_NODES", resourceCulture);
            }
        }
        
        internal static string IDS_FA_PROCESS_FAILURE__SPLIT_EDGE__NO_RATIO {
            get {
                return ResourceManager.GetString("IDS_FA_PROCESS_FAILURE__SPLIT_EDGE__NO_RATIO", resourceCulture);
            }
        }
        
        internal static string IDS_FA_PROCESS_INFO__BEAM_END_RELEASE_SHARES_VERTEX {
            get {
                return ResourceManager.GetString("IDS_FA_PROCESS_INFO__BEAM_END_RELEASE_SHARES_VERTEX", resourceCulture);
            }
        }
        
        internal static string IDS_FA_PROCESS_INFO__CONNECTION_OBJECT_SHARES_GEOMETRIES {
            get {
                return ResourceManager.GetString("IDS_FA_PROCESS_INFO__CONNECTION_OBJECT_SHARES_GEOMETRIES", resourceCulture);
            }
        }
        
        internal static string IDS_FA_PROCESS_INFO__OBJECT_SHARES_MASTER_GEOMETRIES {
            get {
                return ResourceManager.GetString("IDS_FA_PROCESS_INFO__OBJECT_SHARES_MASTER_GEOMETRIES", resourceCulture);
            }
        }
        
        internal static string IDS_FA_PROCESS_WARNING__PATH_SCOPED_ON_A_LINE_BODY {
            get {
                return ResourceManager.GetString("IDS_FA_PROCESS_WARNING__PATH_SCOPED_ON_A_LINE_BODY", resourceCulture);
            }
        }
        
        internal static string IDS_FA_SUCCESS_DIDNOTRUN__CANNOT_PREVIEW_INFLATE {
            get {
                return ResourceManager.GetString("IDS_FA_SUCCESS_DIDNOTRUN__CANNOT_PREVIEW_INFLATE", resourceCulture);
            }
        }
        
        internal static string IDS_FA_USERABORT__MESHER {
            get {
                return ResourceManager.GetString("IDS_FA_USERABORT__MESHER", resourceCulture);
            }
        }
        
        internal static string IDS_FA_VCCT_RESULT__CRACK_NATIVE {
            get {
                return ResourceManager.GetString("IDS_FA_VCCT_RESULT__CRACK_NATIVE", resourceCulture);
            }
        }
        
        internal static string IDS_IMPORT_UNDERDEFINED_FAILURE {
            get {
                return ResourceManager.GetString("IDS_IMPORT_UNDERDEFINED_FAILURE", resourceCulture);
            }
        }
        
        internal static string IDS_MESH_CUTCELL_SHOULD_NOT_ON_FOR_RENUMBERING {
            get {
                return ResourceManager.GetString("IDS_MESH_CUTCELL_SHOULD_NOT_ON_FOR_RENUMBERING", resourceCulture);
            }
        }
        
        internal static string IDS_MESH_CUTCELL_WARNING_CONTACT_IGNORED {
            get {
                return ResourceManager.GetString("IDS_MESH_CUTCELL_WARNING_CONTACT_IGNORED", resourceCulture);
            }
        }
        
        internal static string IDS_MESH_CUTCELL_WARNING_RIGID_BODY_BEHAVIOR_IGNORED {
            get {
                return ResourceManager.GetString("IDS_MESH_CUTCELL_WARNING_RIGID_BODY_BEHAVIOR_IGNORED", resourceCulture);
            }
        }
        
        internal static string IDS_MESH_CUTCELL_WARNING_SYMMETRY_IGNORED {
            get {
                return ResourceManager.GetString("IDS_MESH_CUTCELL_WARNING_SYMMETRY_IGNORED", resourceCulture);
            }
        }
        
        internal static string IDS_MESH_NOT_GENERATED_FOR_POST_FRACTURE {
            get {
                return ResourceManager.GetString("IDS_MESH_NOT_GENERATED_FOR_POST_FRACTURE", resourceCulture);
            }
        }
        
        internal static string IDS_MESH_NOT_GENERATED_FOR_RENUMBERING {
            get {
                return ResourceManager.GetString("IDS_MESH_NOT_GENERATED_FOR_RENUMBERING", resourceCulture);
            }
        }
        
        internal static string IDS_MESH_NUMBEREING_FAILED {
            get {
                return ResourceManager.GetString("IDS_MESH_NUMBEREING_FAILED", resourceCulture);
            }
        }
        
        internal static string IDS_MESHGROUP_MASTER_BODY_CHANGED {
            get {
                return ResourceManager.GetString("IDS_MESHGROUP_MASTER_BODY_CHANGED", resourceCulture);
            }
        }
        
        internal static string IDS_PHASE_0_PROGRESS {
            get {
                return ResourceManager.GetString("IDS_PHASE_0_PROGRESS", resourceCulture);
            }
        }
        
        internal static string IDS_PHASE_1_PROGRESS {
            get {
                return ResourceManager.GetString("IDS_PHASE_1_PROGRESS", resourceCulture);
            }
        }
        
        internal static string IDS_PHASE_10_PROGRESS {
            get {
                return ResourceManager.GetString("IDS_PHASE_10_PROGRESS", resourceCulture);
            }
        }
        
        internal static string IDS_PHASE_11_PROGRESS {
            get {
                return ResourceManager.GetString("IDS_PHASE_11_PROGRESS", resourceCulture);
            }
        }
        
        internal static string IDS_PHASE_13_PROGRESS {
            get {
                return ResourceManager.GetString("IDS_PHASE_13_PROGRESS", resourceCulture);
            }
        }
        
        internal static string IDS_PHASE_18_PROGRESS {
            get {
                return ResourceManager.GetString("IDS_PHASE_18_PROGRESS", resourceCulture);
            }
        }
        
        internal static string IDS_PHASE_19_PROGRESS {
            get {
                return ResourceManager.GetString("IDS_PHASE_19_PROGRESS", resourceCulture);
            }
        }
        
        internal static string IDS_PHASE_2_PROGRESS {
            get {
                return ResourceManager.GetString("IDS_PHASE_2_PROGRESS", resourceCulture);
            }
        }
        
        internal static string IDS_PHASE_20_PROGRESS {
            get {
                return ResourceManager.GetString("IDS_PHASE_20_PROGRESS", resourceCulture);
            }
        }
        
        internal static string IDS_PHASE_21_PROGRESS {
            get {
                return ResourceManager.GetString("IDS_PHASE_21_PROGRESS", resourceCulture);
            }
        }
        
        internal static string IDS_PHASE_22_PROGRESS {
            get {
                return ResourceManager.GetString("IDS_PHASE_22_PROGRESS", resourceCulture);
            }
        }
        
        internal static string IDS_PHASE_23_PROGRESS {
            get {
                return ResourceManager.GetString("IDS_PHASE_23_PROGRESS", resourceCulture);
            }
        }
        
        internal static string IDS_PHASE_24_PROGRESS {
            get {
                return ResourceManager.GetString("IDS_PHASE_24_PROGRESS", resourceCulture);
            }
        }
        
        internal static string IDS_PHASE_25_PROGRESS {
            get {
                return ResourceManager.GetString("IDS_PHASE_25_PROGRESS", resourceCulture);
            }
        }
        
        internal static string IDS_PHASE_26_PROGRESS {
            get {
                return ResourceManager.GetString("IDS_PHASE_26_PROGRESS", resourceCulture);
            }
        }
        
        internal static string IDS_PHASE_27_PROGRESS {
            get {
                return ResourceManager.GetString("IDS_PHASE_27_PROGRESS", resourceCulture);
            }
        }
        
        internal static string IDS_PHASE_28_PROGRESS {
            get {
                return ResourceManager.GetString("IDS_PHASE_28_PROGRESS", resourceCulture);
            }
        }
    }
}
