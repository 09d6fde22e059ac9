#pragma warning disable 1591

namespace LorlaLin.Properties {
    
    
    internal partial class Resources {

        internal static string SHAPE_WARNING_MID_PAR {
            get {
                return ResourceManager.GetString("SHAPE_WARNING_MID_PAR", resourceCulture);
            }
        }

        internal static string SHAPE_WARNING_ORTHOGONAL {
            get {
                return ResourceManager.GetString("SHAPE_WARNING_ORTHOGONAL", resourceCulture);
            }
        }

        internal static string SHAPE_WARNING_QUAD_PARALLEL {
            get {
                return ResourceManager.GetString("SHAPE_WARNING_QUAD_PARALLEL", resourceCulture);
            }
        }

        internal static string SHAPE_WARNING_WARPING {
            get {
                return ResourceManager.GetString("SHAPE_WARNING_WARPING", resourceCulture);
            }
        }

        internal static string SHAPE_WARNING_WB_REGULAR {
            get {
                return ResourceManager.GetString("SHAPE_WARNING_WB_REGULAR", resourceCulture);
            }
        }

        internal static string SPRX_ADJ_VOL_MESHED {
            get {
                return ResourceManager.GetString("SPRX_ADJ_VOL_MESHED", resourceCulture);
            }
        }

        internal static string SPRX_ALTER_SHELLS {
            get {
                return ResourceManager.GetString("SPRX_ALTER_SHELLS", resourceCulture);
            }
        }

        internal static string SPRX_NO_ALTER_SHELLS {
            get {
                return ResourceManager.GetString("SPRX_NO_ALTER_SHELLS", resourceCulture);
            }
        }

        internal static string SPRX_QUADS {
            get {
                return ResourceManager.GetString("SPRX_QUADS", resourceCulture);
            }
        }

        internal static string TGLib_Prism_MESH_ERROR {
            get {
                return ResourceManager.GetString("TGLib_Prism_MESH_ERROR", resourceCulture);
            }
        }

        internal static string TGLib_Tet_MESH_ERROR {
            get {
                return ResourceManager.GetString("TGLib_Tet_MESH_ERROR", resourceCulture);
            }
        }

        internal static string THIN_MODEL_ANGLE_CHANGE_NOT_ENOUGH {
            get {
                return ResourceManager.GetString("THIN_MODEL_ANGLE_CHANGE_NOT_ENOUGH", resourceCulture);
            }
        }

        internal static string THIN_MODEL_ANGLE_CHANGE_TOO_MUCH {
            get {
                return ResourceManager.GetString("THIN_MODEL_ANGLE_CHANGE_TOO_MUCH", resourceCulture);
            }
        }

        internal static string THIN_MODEL_CHECK_BOTTOM {
            get {
                return ResourceManager.GetString("THIN_MODEL_CHECK_BOTTOM", resourceCulture);
            }
        }

        internal static string THIN_MODEL_CHECK_TOP {
            get {
                return ResourceManager.GetString("THIN_MODEL_CHECK_TOP", resourceCulture);
            }
        }

        internal static string THIN_MODEL_CORNER_EDGE_NOT_TIGHT {
            get {
                return ResourceManager.GetString("THIN_MODEL_CORNER_EDGE_NOT_TIGHT", resourceCulture);
            }
        }

        internal static string THIN_MODEL_POST_SRC {
            get {
                return ResourceManager.GetString("THIN_MODEL_POST_SRC", resourceCulture);
            }
        }

        internal static string THIN_MODEL_POST_TRG {
            get {
                return ResourceManager.GetString("THIN_MODEL_POST_TRG", resourceCulture);
            }
        }

        internal static string THIN_MODEL_SWAP_MANUAL_SOURCE {
            get {
                return ResourceManager.GetString("THIN_MODEL_SWAP_MANUAL_SOURCE", resourceCulture);
            }
        }

        internal static string THIN_MODEL_TOP_EDGE_NOT_TIGHT {
            get {
                return ResourceManager.GetString("THIN_MODEL_TOP_EDGE_NOT_TIGHT", resourceCulture);
            }
        }

        internal static string THIN_MODEL_USE_VT {
            get {
                return ResourceManager.GetString("THIN_MODEL_USE_VT", resourceCulture);
            }
        }

        internal static string THIN_SWEEP_ASSOC_NODE_ON_FACE {
            get {
                return ResourceManager.GetString("THIN_SWEEP_ASSOC_NODE_ON_FACE", resourceCulture);
            }
        }

        internal static string THIN_SWEEP_BOTH_SIDES_MESHED {
            get {
                return ResourceManager.GetString("THIN_SWEEP_BOTH_SIDES_MESHED", resourceCulture);
            }
        }

        internal static string THIN_SWEEP_CONVERT_QUAD {
            get {
                return ResourceManager.GetString("THIN_SWEEP_CONVERT_QUAD", resourceCulture);
            }
        }

        internal static string THIN_SWEEP_FAIL_TO_INSERT_PNT {
            get {
                return ResourceManager.GetString("THIN_SWEEP_FAIL_TO_INSERT_PNT", resourceCulture);
            }
        }

        internal static string THIN_SWEEP_SIDE_AREA_MESH_FAIL {
            get {
                return ResourceManager.GetString("THIN_SWEEP_SIDE_AREA_MESH_FAIL", resourceCulture);
            }
        }

        internal static string THIN_SWEEP_SIDE_EDGE_ABNORMAL {
            get {
                return ResourceManager.GetString("THIN_SWEEP_SIDE_EDGE_ABNORMAL", resourceCulture);
            }
        }

        internal static string THIN_SWEEP_TARGET_MESH_CONTROL_IGNORED {
            get {
                return ResourceManager.GetString("THIN_SWEEP_TARGET_MESH_CONTROL_IGNORED", resourceCulture);
            }
        }

        internal static string THIN_SWEEP_TARGET_MESH_FAIL {
            get {
                return ResourceManager.GetString("THIN_SWEEP_TARGET_MESH_FAIL", resourceCulture);
            }
        }

        internal static string THIN_SWEEP_TRI_ELEM_FAIL {
            get {
                return ResourceManager.GetString("THIN_SWEEP_TRI_ELEM_FAIL", resourceCulture);
            }
        }

        internal static string THIN_SWEEP_VOLUME_OFF_TOO_MUCH {
            get {
                return ResourceManager.GetString("THIN_SWEEP_VOLUME_OFF_TOO_MUCH", resourceCulture);
            }
        }
        
        internal static string TIMP_BEAM_LINES {
            get {
                return ResourceManager.GetString("TIMP_BEAM_LINES", resourceCulture);
            }
        }
        
        internal static string TIMP_DEGEN_TET {
            get {
                return ResourceManager.GetString("TIMP_DEGEN_TET", resourceCulture);
            }
        }
        
        internal static string TIMP_DETACHED_MID_NON_MOD_BND {
            get {
                return ResourceManager.GetString("TIMP_DETACHED_MID_NON_MOD_BND", resourceCulture);
            }
        }
        
        internal static string TIMP_ERROR_JACOB_LIMIT {
            get {
                return ResourceManager.GetString("TIMP_ERROR_JACOB_LIMIT", resourceCulture);
            }
        }
        
        internal static string TIMP_INTERNAL_AREAS {
            get {
                return ResourceManager.GetString("TIMP_INTERNAL_AREAS", resourceCulture);
            }
        }
        
        internal static string TIMP_INVERTED_QUAD_P_TET {
            get {
                return ResourceManager.GetString("TIMP_INVERTED_QUAD_P_TET", resourceCulture);
            }
        }
        
        internal static string TIMP_INVERTED_QUAD_TET {
            get {
                return ResourceManager.GetString("TIMP_INVERTED_QUAD_TET", resourceCulture);
            }
        }
        
        internal static string TIMP_LESIZE_LINES {
            get {
                return ResourceManager.GetString("TIMP_LESIZE_LINES", resourceCulture);
            }
        }
        
        internal static string TIMP_MID_NON_MOD_BND {
            get {
                return ResourceManager.GetString("TIMP_MID_NON_MOD_BND", resourceCulture);
            }
        }
        
        internal static string TIMP_SHELL_AREAS {
            get {
                return ResourceManager.GetString("TIMP_SHELL_AREAS", resourceCulture);
            }
        }
        
        internal static string TOPO_FACES_LEFT_OVER {
            get {
                return ResourceManager.GetString("TOPO_FACES_LEFT_OVER", resourceCulture);
            }
        }
        
        internal static string TOPO_MORE_THAN_ONE_SET {
            get {
                return ResourceManager.GetString("TOPO_MORE_THAN_ONE_SET", resourceCulture);
            }
        }
        
        internal static string TOPO_MORE_THAN_TWO_EDGES {
            get {
                return ResourceManager.GetString("TOPO_MORE_THAN_TWO_EDGES", resourceCulture);
            }
        }
        
        internal static string TOPO_UNKNOWN_POST_CHECK {
            get {
                return ResourceManager.GetString("TOPO_UNKNOWN_POST_CHECK", resourceCulture);
            }
        }
        
        internal static string TOPO_UNKNOWN_PRE_CHECK {
            get {
                return ResourceManager.GetString("TOPO_UNKNOWN_PRE_CHECK", resourceCulture);
            }
        }
        
        internal static string TRIM_ERROR_CLASSIFY_BY_ANGLE {
            get {
                return ResourceManager.GetString("TRIM_ERROR_CLASSIFY_BY_ANGLE", resourceCulture);
            }
        }
        
        internal static string TRIM_ERROR_RECOVER {
            get {
                return ResourceManager.GetString("TRIM_ERROR_RECOVER", resourceCulture);
            }
        }
        
        internal static string VSWEEP_2ND_TRY {
            get {
                return ResourceManager.GetString("VSWEEP_2ND_TRY", resourceCulture);
            }
        }
        
        internal static string VSWEEP_A_BAD_VOLUME {
            get {
                return ResourceManager.GetString("VSWEEP_A_BAD_VOLUME", resourceCulture);
            }
        }
        
        internal static string VSWEEP_A_CANT_DROP_MIDNODE {
            get {
                return ResourceManager.GetString("VSWEEP_A_CANT_DROP_MIDNODE", resourceCulture);
            }
        }
        
        internal static string VSWEEP_A_QUAD_LINEAR_INCOMP {
            get {
                return ResourceManager.GetString("VSWEEP_A_QUAD_LINEAR_INCOMP", resourceCulture);
            }
        }
        
        internal static string VSWEEP_ABORT {
            get {
                return ResourceManager.GetString("VSWEEP_ABORT", resourceCulture);
            }
        }
        
        internal static string VSWEEP_AND_MAPPED_MESHING_NUM_DIV_INCONSISTENT {
            get {
                return ResourceManager.GetString("VSWEEP_AND_MAPPED_MESHING_NUM_DIV_INCONSISTENT", resourceCulture);
            }
        }
        
        internal static string VSWEEP_AREA_HARDPOINTS {
            get {
                return ResourceManager.GetString("VSWEEP_AREA_HARDPOINTS", resourceCulture);
            }
        }
        
        internal static string VSWEEP_AXIS_BAD_SHAPE_ADJMESH {
            get {
                return ResourceManager.GetString("VSWEEP_AXIS_BAD_SHAPE_ADJMESH", resourceCulture);
            }
        }
        
        internal static string VSWEEP_AXIS_BAD_SHAPE_ADJMESH_BODY {
            get {
                return ResourceManager.GetString("VSWEEP_AXIS_BAD_SHAPE_ADJMESH_BODY", resourceCulture);
            }
        }
        
        internal static string VSWEEP_AXIS_BAD_SHAPE_ADJMESH_FACE {
            get {
                return ResourceManager.GetString("VSWEEP_AXIS_BAD_SHAPE_ADJMESH_FACE", resourceCulture);
            }
        }
        
        internal static string VSWEEP_AXIS_BAD_SHAPE_AUTOMESH {
            get {
                return ResourceManager.GetString("VSWEEP_AXIS_BAD_SHAPE_AUTOMESH", resourceCulture);
            }
        }
        
        internal static string VSWEEP_AXIS_BAD_SHAPE_PREMESH {
            get {
                return ResourceManager.GetString("VSWEEP_AXIS_BAD_SHAPE_PREMESH", resourceCulture);
            }
        }
        
        internal static string VSWEEP_AXIS_BAD_SHAPE_PREMESH_BODY {
            get {
                return ResourceManager.GetString("VSWEEP_AXIS_BAD_SHAPE_PREMESH_BODY", resourceCulture);
            }
        }
        
        internal static string VSWEEP_AXIS_BAD_SHAPE_PREMESH_FACE {
            get {
                return ResourceManager.GetString("VSWEEP_AXIS_BAD_SHAPE_PREMESH_FACE", resourceCulture);
            }
        }
        
        internal static string VSWEEP_BAD_EXIST_SRC_TRG_MESH {
            get {
                return ResourceManager.GetString("VSWEEP_BAD_EXIST_SRC_TRG_MESH", resourceCulture);
            }
        }
        
        internal static string VSWEEP_BAD_EXIST_SRC_TRG_MESH_BODY {
            get {
                return ResourceManager.GetString("VSWEEP_BAD_EXIST_SRC_TRG_MESH_BODY", resourceCulture);
            }
        }
        
        internal static string VSWEEP_BAD_EXIST_SRC_TRG_MESH_FACE {
            get {
                return ResourceManager.GetString("VSWEEP_BAD_EXIST_SRC_TRG_MESH_FACE", resourceCulture);
            }
        }
        
        internal static string VSWEEP_BAD_MIDS_AREA {
            get {
                return ResourceManager.GetString("VSWEEP_BAD_MIDS_AREA", resourceCulture);
            }
        }
        
        internal static string VSWEEP_BAD_MIDS_LINE {
            get {
                return ResourceManager.GetString("VSWEEP_BAD_MIDS_LINE", resourceCulture);
            }
        }
        
        internal static string VSWEEP_BAD_MIDS_VOLU {
            get {
                return ResourceManager.GetString("VSWEEP_BAD_MIDS_VOLU", resourceCulture);
            }
        }
        
        internal static string VSWEEP_BAD_SHAPE {
            get {
                return ResourceManager.GetString("VSWEEP_BAD_SHAPE", resourceCulture);
            }
        }
        
        internal static string VSWEEP_BAD_SIDE_INTERVALS {
            get {
                return ResourceManager.GetString("VSWEEP_BAD_SIDE_INTERVALS", resourceCulture);
            }
        }
        
        internal static string VSWEEP_BAD_SOURCE {
            get {
                return ResourceManager.GetString("VSWEEP_BAD_SOURCE", resourceCulture);
            }
        }
        
        internal static string VSWEEP_BAD_SOURCE_AND_TARGET {
            get {
                return ResourceManager.GetString("VSWEEP_BAD_SOURCE_AND_TARGET", resourceCulture);
            }
        }
        
        internal static string VSWEEP_BAD_SOURCE_AND_TARGET2 {
            get {
                return ResourceManager.GetString("VSWEEP_BAD_SOURCE_AND_TARGET2", resourceCulture);
            }
        }
        
        internal static string VSWEEP_BAD_SOURCE_ATTACH {
            get {
                return ResourceManager.GetString("VSWEEP_BAD_SOURCE_ATTACH", resourceCulture);
            }
        }
        
        internal static string VSWEEP_BAD_SOURCE_ATTACH_BODY {
            get {
                return ResourceManager.GetString("VSWEEP_BAD_SOURCE_ATTACH_BODY", resourceCulture);
            }
        }
        
        internal static string VSWEEP_BAD_SOURCE_ATTACH_FACE {
            get {
                return ResourceManager.GetString("VSWEEP_BAD_SOURCE_ATTACH_FACE", resourceCulture);
            }
        }
        
        internal static string VSWEEP_BAD_SOURCE_MATCH {
            get {
                return ResourceManager.GetString("VSWEEP_BAD_SOURCE_MATCH", resourceCulture);
            }
        }
        
        internal static string VSWEEP_BAD_SOURCE2 {
            get {
                return ResourceManager.GetString("VSWEEP_BAD_SOURCE2", resourceCulture);
            }
        }
        
        internal static string VSWEEP_BAD_TARGET {
            get {
                return ResourceManager.GetString("VSWEEP_BAD_TARGET", resourceCulture);
            }
        }
        
        internal static string VSWEEP_BAD_TARGET_ATTACH {
            get {
                return ResourceManager.GetString("VSWEEP_BAD_TARGET_ATTACH", resourceCulture);
            }
        }
        
        internal static string VSWEEP_BAD_TARGET_ATTACH_BODY {
            get {
                return ResourceManager.GetString("VSWEEP_BAD_TARGET_ATTACH_BODY", resourceCulture);
            }
        }
        
        internal static string VSWEEP_BAD_TARGET_ATTACH_FACE {
            get {
                return ResourceManager.GetString("VSWEEP_BAD_TARGET_ATTACH_FACE", resourceCulture);
            }
        }
        
        internal static string VSWEEP_BAD_TARGET_MATCH {
            get {
                return ResourceManager.GetString("VSWEEP_BAD_TARGET_MATCH", resourceCulture);
            }
        }
        
        internal static string VSWEEP_BAD_TARGET_MESH {
            get {
                return ResourceManager.GetString("VSWEEP_BAD_TARGET_MESH", resourceCulture);
            }
        }
        
        internal static string VSWEEP_BAD_TARGET_MESH_BODY {
            get {
                return ResourceManager.GetString("VSWEEP_BAD_TARGET_MESH_BODY", resourceCulture);
            }
        }
        
        internal static string VSWEEP_BAD_TARGET_MESH_FACE {
            get {
                return ResourceManager.GetString("VSWEEP_BAD_TARGET_MESH_FACE", resourceCulture);
            }
        }
        
        internal static string VSWEEP_BAD_TARGET2 {
            get {
                return ResourceManager.GetString("VSWEEP_BAD_TARGET2", resourceCulture);
            }
        }
        
        internal static string VSWEEP_BODY_ERROR_GENERIC {
            get {
                return ResourceManager.GetString("VSWEEP_BODY_ERROR_GENERIC", resourceCulture);
            }
        }
        
        internal static string VSWEEP_CANT_MAP_MESH {
            get {
                return ResourceManager.GetString("VSWEEP_CANT_MAP_MESH", resourceCulture);
            }
        }
        
        internal static string VSWEEP_CANT_MAP_MESH_BODY {
            get {
                return ResourceManager.GetString("VSWEEP_CANT_MAP_MESH_BODY", resourceCulture);
            }
        }
        
        internal static string VSWEEP_CANT_MAP_MESH_CONSTRAINED {
            get {
                return ResourceManager.GetString("VSWEEP_CANT_MAP_MESH_CONSTRAINED", resourceCulture);
            }
        }
        
        internal static string VSWEEP_CANT_MAP_MESH_CONSTRAINED_BODY {
            get {
                return ResourceManager.GetString("VSWEEP_CANT_MAP_MESH_CONSTRAINED_BODY", resourceCulture);
            }
        }
        
        internal static string VSWEEP_CANT_MAP_MESH_CONSTRAINED_FACE {
            get {
                return ResourceManager.GetString("VSWEEP_CANT_MAP_MESH_CONSTRAINED_FACE", resourceCulture);
            }
        }
        
        internal static string VSWEEP_CANT_MAP_MESH_FACE {
            get {
                return ResourceManager.GetString("VSWEEP_CANT_MAP_MESH_FACE", resourceCulture);
            }
        }
        
        internal static string VSWEEP_CANT_MAP_MESH2 {
            get {
                return ResourceManager.GetString("VSWEEP_CANT_MAP_MESH2", resourceCulture);
            }
        }
        
        internal static string VSWEEP_CANT_MAP_MESH3 {
            get {
                return ResourceManager.GetString("VSWEEP_CANT_MAP_MESH3", resourceCulture);
            }
        }
        
        internal static string VSWEEP_CANT_MESH_AREA {
            get {
                return ResourceManager.GetString("VSWEEP_CANT_MESH_AREA", resourceCulture);
            }
        }
        
        internal static string VSWEEP_DIFF_DIR {
            get {
                return ResourceManager.GetString("VSWEEP_DIFF_DIR", resourceCulture);
            }
        }
        
        internal static string VSWEEP_DIFFERENT_LINE_DIVS {
            get {
                return ResourceManager.GetString("VSWEEP_DIFFERENT_LINE_DIVS", resourceCulture);
            }
        }
        
        internal static string VSWEEP_DIFFERENT_LINE_DIVS_BODY {
            get {
                return ResourceManager.GetString("VSWEEP_DIFFERENT_LINE_DIVS_BODY", resourceCulture);
            }
        }
        
        internal static string VSWEEP_DIFFERENT_LINE_DIVS_EDGE {
            get {
                return ResourceManager.GetString("VSWEEP_DIFFERENT_LINE_DIVS_EDGE", resourceCulture);
            }
        }
        
        internal static string VSWEEP_DIFFERENT_LINE_DIVS_LESIZE {
            get {
                return ResourceManager.GetString("VSWEEP_DIFFERENT_LINE_DIVS_LESIZE", resourceCulture);
            }
        }
        
        internal static string VSWEEP_EDGE_ERROR_GENERIC {
            get {
                return ResourceManager.GetString("VSWEEP_EDGE_ERROR_GENERIC", resourceCulture);
            }
        }
        
        internal static string VSWEEP_ELEM_ORDER_INCONSISTENT {
            get {
                return ResourceManager.GetString("VSWEEP_ELEM_ORDER_INCONSISTENT", resourceCulture);
            }
        }
        
        internal static string VSWEEP_FACE_ERROR_GENERIC {
            get {
                return ResourceManager.GetString("VSWEEP_FACE_ERROR_GENERIC", resourceCulture);
            }
        }
        
        internal static string VSWEEP_FAIL_TO_SWEEP {
            get {
                return ResourceManager.GetString("VSWEEP_FAIL_TO_SWEEP", resourceCulture);
            }
        }
        
        internal static string VSWEEP_FILL_UNKNOWN_ERROR {
            get {
                return ResourceManager.GetString("VSWEEP_FILL_UNKNOWN_ERROR", resourceCulture);
            }
        }
        
        internal static string VSWEEP_HARD_SRC_SIZE_NOT_FOLLOW {
            get {
                return ResourceManager.GetString("VSWEEP_HARD_SRC_SIZE_NOT_FOLLOW", resourceCulture);
            }
        }
        
        internal static string VSWEEP_INFLATION_FACE_IS_NOT_SPLITABLE {
            get {
                return ResourceManager.GetString("VSWEEP_INFLATION_FACE_IS_NOT_SPLITABLE", resourceCulture);
            }
        }
        
        internal static string VSWEEP_INTERVAL_ASSIGNMENT_FAIL {
            get {
                return ResourceManager.GetString("VSWEEP_INTERVAL_ASSIGNMENT_FAIL", resourceCulture);
            }
        }
        
        internal static string VSWEEP_LINE_ALIGN_WARNING {
            get {
                return ResourceManager.GetString("VSWEEP_LINE_ALIGN_WARNING", resourceCulture);
            }
        }
        
        internal static string VSWEEP_LINE_ALIGN_WARNING_EDGE {
            get {
                return ResourceManager.GetString("VSWEEP_LINE_ALIGN_WARNING_EDGE", resourceCulture);
            }
        }
        
        internal static string VSWEEP_LINE_ALIGN_WARNING_FACE {
            get {
                return ResourceManager.GetString("VSWEEP_LINE_ALIGN_WARNING_FACE", resourceCulture);
            }
        }
        
        internal static string VSWEEP_LINE_BIAS_WARNING {
            get {
                return ResourceManager.GetString("VSWEEP_LINE_BIAS_WARNING", resourceCulture);
            }
        }
        
        internal static string VSWEEP_LINE_HARDPOINTS {
            get {
                return ResourceManager.GetString("VSWEEP_LINE_HARDPOINTS", resourceCulture);
            }
        }
        
        internal static string VSWEEP_LINE_MESH_FAIL {
            get {
                return ResourceManager.GetString("VSWEEP_LINE_MESH_FAIL", resourceCulture);
            }
        }
        
        internal static string VSWEEP_MATCH_UNKNOWN_ERROR {
            get {
                return ResourceManager.GetString("VSWEEP_MATCH_UNKNOWN_ERROR", resourceCulture);
            }
        }
        
        internal static string VSWEEP_MIDNODE_STRAIGHT_AREA {
            get {
                return ResourceManager.GetString("VSWEEP_MIDNODE_STRAIGHT_AREA", resourceCulture);
            }
        }
        
        internal static string VSWEEP_MIDNODE_STRAIGHT_LINE {
            get {
                return ResourceManager.GetString("VSWEEP_MIDNODE_STRAIGHT_LINE", resourceCulture);
            }
        }
        
        internal static string VSWEEP_MIDNODE_UNKNOWN_ERROR {
            get {
                return ResourceManager.GetString("VSWEEP_MIDNODE_UNKNOWN_ERROR", resourceCulture);
            }
        }
        
        internal static string VSWEEP_MULTI_EXT_LOOP_FACE_NON_MAPPABLE {
            get {
                return ResourceManager.GetString("VSWEEP_MULTI_EXT_LOOP_FACE_NON_MAPPABLE", resourceCulture);
            }
        }
        
        internal static string VSWEEP_NO_PATHS_TO_TRG {
            get {
                return ResourceManager.GetString("VSWEEP_NO_PATHS_TO_TRG", resourceCulture);
            }
        }
        
        internal static string VSWEEP_NOT_SWEEPABLE {
            get {
                return ResourceManager.GetString("VSWEEP_NOT_SWEEPABLE", resourceCulture);
            }
        }
        
        internal static string VSWEEP_NOT_SWEEPABLE_NON_MAPPABLE {
            get {
                return ResourceManager.GetString("VSWEEP_NOT_SWEEPABLE_NON_MAPPABLE", resourceCulture);
            }
        }
        
        internal static string VSWEEP_NUM_LAYERS_SPECIFIED_BAD_HARD {
            get {
                return ResourceManager.GetString("VSWEEP_NUM_LAYERS_SPECIFIED_BAD_HARD", resourceCulture);
            }
        }
        
        internal static string VSWEEP_NUM_LAYERS_SPECIFIED_BAD_SOFT {
            get {
                return ResourceManager.GetString("VSWEEP_NUM_LAYERS_SPECIFIED_BAD_SOFT", resourceCulture);
            }
        }
        
        internal static string VSWEEP_NUM_LAYERS_SPECIFIED_BAD_SOFT_BODY {
            get {
                return ResourceManager.GetString("VSWEEP_NUM_LAYERS_SPECIFIED_BAD_SOFT_BODY", resourceCulture);
            }
        }
        
        internal static string VSWEEP_NUM_LAYERS_SPECIFIED_BAD_SOFT_EDGE {
            get {
                return ResourceManager.GetString("VSWEEP_NUM_LAYERS_SPECIFIED_BAD_SOFT_EDGE", resourceCulture);
            }
        }
        
        internal static string VSWEEP_OVERCONSTRAINED_FOR_MAPPING {
            get {
                return ResourceManager.GetString("VSWEEP_OVERCONSTRAINED_FOR_MAPPING", resourceCulture);
            }
        }
        
        internal static string VSWEEP_RIBS_UNKNOWN_ERROR {
            get {
                return ResourceManager.GetString("VSWEEP_RIBS_UNKNOWN_ERROR", resourceCulture);
            }
        }
        
        internal static string VSWEEP_SHAPE_CHK_FAILURE {
            get {
                return ResourceManager.GetString("VSWEEP_SHAPE_CHK_FAILURE", resourceCulture);
            }
        }
        
        internal static string VSWEEP_SIDE_NOT_MAP_MESH_AREA {
            get {
                return ResourceManager.GetString("VSWEEP_SIDE_NOT_MAP_MESH_AREA", resourceCulture);
            }
        }
        
        internal static string VSWEEP_SIDE_NOT_MAP_MESH_AREA_BODY {
            get {
                return ResourceManager.GetString("VSWEEP_SIDE_NOT_MAP_MESH_AREA_BODY", resourceCulture);
            }
        }
        
        internal static string VSWEEP_SIDE_NOT_MAP_MESH_AREA_FACE {
            get {
                return ResourceManager.GetString("VSWEEP_SIDE_NOT_MAP_MESH_AREA_FACE", resourceCulture);
            }
        }
        
        internal static string VSWEEP_SRC_BND_UNKNOWN_ERROR {
            get {
                return ResourceManager.GetString("VSWEEP_SRC_BND_UNKNOWN_ERROR", resourceCulture);
            }
        }
        
        internal static string VSWEEP_SRCTRG_UNKNOWN_ERROR {
            get {
                return ResourceManager.GetString("VSWEEP_SRCTRG_UNKNOWN_ERROR", resourceCulture);
            }
        }
        
        internal static string VSWEEP_SRCTRG_UNKNOWN_ERROR_BODY {
            get {
                return ResourceManager.GetString("VSWEEP_SRCTRG_UNKNOWN_ERROR_BODY", resourceCulture);
            }
        }
        
        internal static string VSWEEP_SRCTRG_UNKNOWN_ERROR_FACE {
            get {
                return ResourceManager.GetString("VSWEEP_SRCTRG_UNKNOWN_ERROR_FACE", resourceCulture);
            }
        }
        
        internal static string VSWEEP_UNKNOWN_ERROR {
            get {
                return ResourceManager.GetString("VSWEEP_UNKNOWN_ERROR", resourceCulture);
            }
        }
    }
}
#pragma warning restore 1591
