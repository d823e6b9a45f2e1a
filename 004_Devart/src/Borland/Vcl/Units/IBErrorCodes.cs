/*
 * Maps 713 names to fixed unsigned 32-bit values, plus one small ushort constant, so other code
 * can refer to each number by name instead of repeating it. Declaration order follows the values,
 * which strictly rise. They fall into runs whose names mostly share a prefix such as isc_gfix_,
 * isc_dsql_, isc_dyn_, isc_gbak_, isc_gsec_, isc_license_ or isc_gstat_, and each run starts far
 * above the end of the one before. The only runtime behaviour is the type initializer, which
 * forces Borland.Delphi.Units.System's static initialization first and then calls the public
 * RunInitialization hook. The compiler inlines const reads, so reading a code never runs that
 * initializer. Only touching a non-const member, or creating an instance, does.
 */
namespace Borland.Vcl.Units
{
	/// <summary>
	/// Sealed but not static, so the compiler supplies a public parameterless constructor. An
	/// instance holds no state, and creating one does nothing beyond triggering the type
	/// initializer on first use. Every code here is a const, so its value is copied into each
	/// calling assembly when that assembly is compiled; changing a number here does not reach
	/// callers that are already built until they are rebuilt. The 713 uint values strictly ascend,
	/// so they are all distinct. Any of them can be a case label in a switch over a uint status
	/// without clashing with another.
	/// </summary>
	public sealed class IBErrorCodes
	{
		/// <summary>
		/// First and longest run: from here each constant is exactly one more than the constant
		/// above it, up to 335544745 on isc_login_same_as_role_name. Worked example:
		/// isc_arith_except is 335544321, so isc_connect_reject, 100 declarations further down, is
		/// 335544321 + 100 = 335544421. Within this stretch, value minus 335544321 gives the
		/// zero-based position. For example 335544336 - 335544321 = 15, the sixteenth declaration,
		/// which is isc_deadlock.
		/// </summary>
		public const uint isc_arith_except = 335544321u;

		public const uint isc_bad_dbkey = 335544322u;

		public const uint isc_bad_db_format = 335544323u;

		public const uint isc_bad_db_handle = 335544324u;

		public const uint isc_bad_dpb_content = 335544325u;

		public const uint isc_bad_dpb_form = 335544326u;

		public const uint isc_bad_req_handle = 335544327u;

		public const uint isc_bad_segstr_handle = 335544328u;

		public const uint isc_bad_segstr_id = 335544329u;

		public const uint isc_bad_tpb_content = 335544330u;

		public const uint isc_bad_tpb_form = 335544331u;

		public const uint isc_bad_trans_handle = 335544332u;

		public const uint isc_bug_check = 335544333u;

		public const uint isc_convert_error = 335544334u;

		public const uint isc_db_corrupt = 335544335u;

		public const uint isc_deadlock = 335544336u;

		public const uint isc_excess_trans = 335544337u;

		public const uint isc_from_no_match = 335544338u;

		public const uint isc_infinap = 335544339u;

		public const uint isc_infona = 335544340u;

		public const uint isc_infunk = 335544341u;

		public const uint isc_integ_fail = 335544342u;

		public const uint isc_invalid_blr = 335544343u;

		public const uint isc_io_error = 335544344u;

		public const uint isc_lock_conflict = 335544345u;

		public const uint isc_metadata_corrupt = 335544346u;

		public const uint isc_not_valid = 335544347u;

		public const uint isc_no_cur_rec = 335544348u;

		public const uint isc_no_dup = 335544349u;

		public const uint isc_no_finish = 335544350u;

		public const uint isc_no_meta_update = 335544351u;

		public const uint isc_no_priv = 335544352u;

		public const uint isc_no_recon = 335544353u;

		public const uint isc_no_record = 335544354u;

		public const uint isc_no_segstr_close = 335544355u;

		public const uint isc_obsolete_metadata = 335544356u;

		public const uint isc_open_trans = 335544357u;

		public const uint isc_port_len = 335544358u;

		public const uint isc_read_only_field = 335544359u;

		public const uint isc_read_only_rel = 335544360u;

		public const uint isc_read_only_trans = 335544361u;

		public const uint isc_read_only_view = 335544362u;

		public const uint isc_req_no_trans = 335544363u;

		public const uint isc_req_sync = 335544364u;

		public const uint isc_req_wrong_db = 335544365u;

		public const uint isc_segment = 335544366u;

		public const uint isc_segstr_eof = 335544367u;

		public const uint isc_segstr_no_op = 335544368u;

		public const uint isc_segstr_no_read = 335544369u;

		public const uint isc_segstr_no_trans = 335544370u;

		public const uint isc_segstr_no_write = 335544371u;

		public const uint isc_segstr_wrong_db = 335544372u;

		public const uint isc_sys_request = 335544373u;

		public const uint isc_stream_eof = 335544374u;

		public const uint isc_unavailable = 335544375u;

		public const uint isc_unres_rel = 335544376u;

		public const uint isc_uns_ext = 335544377u;

		public const uint isc_wish_list = 335544378u;

		public const uint isc_wrong_ods = 335544379u;

		public const uint isc_wronumarg = 335544380u;

		public const uint isc_imp_exc = 335544381u;

		public const uint isc_random = 335544382u;

		public const uint isc_fatal_conflict = 335544383u;

		public const uint isc_badblk = 335544384u;

		public const uint isc_invpoolcl = 335544385u;

		public const uint isc_nopoolids = 335544386u;

		public const uint isc_relbadblk = 335544387u;

		public const uint isc_blktoobig = 335544388u;

		public const uint isc_bufexh = 335544389u;

		public const uint isc_syntaxerr = 335544390u;

		public const uint isc_bufinuse = 335544391u;

		public const uint isc_bdbincon = 335544392u;

		public const uint isc_reqinuse = 335544393u;

		public const uint isc_badodsver = 335544394u;

		public const uint isc_relnotdef = 335544395u;

		public const uint isc_fldnotdef = 335544396u;

		public const uint isc_dirtypage = 335544397u;

		public const uint isc_waifortra = 335544398u;

		public const uint isc_doubleloc = 335544399u;

		public const uint isc_nodnotfnd = 335544400u;

		public const uint isc_dupnodfnd = 335544401u;

		public const uint isc_locnotmar = 335544402u;

		public const uint isc_badpagtyp = 335544403u;

		public const uint isc_corrupt = 335544404u;

		public const uint isc_badpage = 335544405u;

		public const uint isc_badindex = 335544406u;

		public const uint isc_dbbnotzer = 335544407u;

		public const uint isc_tranotzer = 335544408u;

		public const uint isc_trareqmis = 335544409u;

		public const uint isc_badhndcnt = 335544410u;

		public const uint isc_wrotpbver = 335544411u;

		public const uint isc_wroblrver = 335544412u;

		public const uint isc_wrodpbver = 335544413u;

		public const uint isc_blobnotsup = 335544414u;

		public const uint isc_badrelation = 335544415u;

		public const uint isc_nodetach = 335544416u;

		public const uint isc_notremote = 335544417u;

		public const uint isc_trainlim = 335544418u;

		public const uint isc_notinlim = 335544419u;

		public const uint isc_traoutsta = 335544420u;

		public const uint isc_connect_reject = 335544421u;

		public const uint isc_dbfile = 335544422u;

		public const uint isc_orphan = 335544423u;

		public const uint isc_no_lock_mgr = 335544424u;

		public const uint isc_ctxinuse = 335544425u;

		public const uint isc_ctxnotdef = 335544426u;

		public const uint isc_datnotsup = 335544427u;

		public const uint isc_badmsgnum = 335544428u;

		public const uint isc_badparnum = 335544429u;

		public const uint isc_virmemexh = 335544430u;

		public const uint isc_blocking_signal = 335544431u;

		public const uint isc_lockmanerr = 335544432u;

		public const uint isc_journerr = 335544433u;

		public const uint isc_keytoobig = 335544434u;

		public const uint isc_nullsegkey = 335544435u;

		/// <summary>
		/// Still inside the contiguous first run: 335544436 - 335544321 = 115, so this is the
		/// constant at zero-based position 115 in the class. Any name between here and the run's
		/// end can be checked the same way against its neighbours, since each step adds exactly
		/// one.
		/// </summary>
		public const uint isc_sqlerr = 335544436u;

		public const uint isc_wrodynver = 335544437u;

		public const uint isc_funnotdef = 335544438u;

		public const uint isc_funmismat = 335544439u;

		public const uint isc_bad_msg_vec = 335544440u;

		public const uint isc_bad_detach = 335544441u;

		public const uint isc_noargacc_read = 335544442u;

		public const uint isc_noargacc_write = 335544443u;

		public const uint isc_read_only = 335544444u;

		public const uint isc_ext_err = 335544445u;

		public const uint isc_non_updatable = 335544446u;

		public const uint isc_no_rollback = 335544447u;

		public const uint isc_bad_sec_info = 335544448u;

		public const uint isc_invalid_sec_info = 335544449u;

		public const uint isc_misc_interpreted = 335544450u;

		public const uint isc_update_conflict = 335544451u;

		public const uint isc_unlicensed = 335544452u;

		public const uint isc_obj_in_use = 335544453u;

		public const uint isc_nofilter = 335544454u;

		public const uint isc_shadow_accessed = 335544455u;

		public const uint isc_invalid_sdl = 335544456u;

		public const uint isc_out_of_bounds = 335544457u;

		public const uint isc_invalid_dimension = 335544458u;

		public const uint isc_rec_in_limbo = 335544459u;

		public const uint isc_shadow_missing = 335544460u;

		public const uint isc_cant_validate = 335544461u;

		public const uint isc_cant_start_journal = 335544462u;

		public const uint isc_gennotdef = 335544463u;

		public const uint isc_cant_start_logging = 335544464u;

		public const uint isc_bad_segstr_type = 335544465u;

		public const uint isc_foreign_key = 335544466u;

		public const uint isc_high_minor = 335544467u;

		public const uint isc_tra_state = 335544468u;

		public const uint isc_trans_invalid = 335544469u;

		public const uint isc_buf_invalid = 335544470u;

		public const uint isc_indexnotdefined = 335544471u;

		public const uint isc_login = 335544472u;

		public const uint isc_invalid_bookmark = 335544473u;

		public const uint isc_bad_lock_level = 335544474u;

		public const uint isc_relation_lock = 335544475u;

		public const uint isc_record_lock = 335544476u;

		public const uint isc_max_idx = 335544477u;

		public const uint isc_jrn_enable = 335544478u;

		public const uint isc_old_failure = 335544479u;

		public const uint isc_old_in_progress = 335544480u;

		public const uint isc_old_no_space = 335544481u;

		public const uint isc_no_wal_no_jrn = 335544482u;

		public const uint isc_num_old_files = 335544483u;

		public const uint isc_wal_file_open = 335544484u;

		public const uint isc_bad_stmt_handle = 335544485u;

		public const uint isc_wal_failure = 335544486u;

		public const uint isc_walw_err = 335544487u;

		public const uint isc_logh_small = 335544488u;

		public const uint isc_logh_inv_version = 335544489u;

		public const uint isc_logh_open_flag = 335544490u;

		public const uint isc_logh_open_flag2 = 335544491u;

		public const uint isc_logh_diff_dbname = 335544492u;

		public const uint isc_logf_unexpected_eof = 335544493u;

		public const uint isc_logr_incomplete = 335544494u;

		public const uint isc_logr_header_small = 335544495u;

		public const uint isc_logb_small = 335544496u;

		public const uint isc_wal_illegal_attach = 335544497u;

		public const uint isc_wal_invalid_wpb = 335544498u;

		public const uint isc_wal_err_rollover = 335544499u;

		public const uint isc_no_wal = 335544500u;

		public const uint isc_drop_wal = 335544501u;

		public const uint isc_stream_not_defined = 335544502u;

		public const uint isc_wal_subsys_error = 335544503u;

		public const uint isc_wal_subsys_corrupt = 335544504u;

		public const uint isc_no_archive = 335544505u;

		public const uint isc_shutinprog = 335544506u;

		public const uint isc_range_in_use = 335544507u;

		public const uint isc_range_not_found = 335544508u;

		public const uint isc_charset_not_found = 335544509u;

		public const uint isc_lock_timeout = 335544510u;

		public const uint isc_prcnotdef = 335544511u;

		public const uint isc_prcmismat = 335544512u;

		public const uint isc_wal_bugcheck = 335544513u;

		public const uint isc_wal_cant_expand = 335544514u;

		public const uint isc_codnotdef = 335544515u;

		public const uint isc_xcpnotdef = 335544516u;

		public const uint isc_except = 335544517u;

		public const uint isc_cache_restart = 335544518u;

		public const uint isc_bad_lock_handle = 335544519u;

		public const uint isc_jrn_present = 335544520u;

		public const uint isc_wal_err_rollover2 = 335544521u;

		public const uint isc_wal_err_logwrite = 335544522u;

		public const uint isc_wal_err_jrn_comm = 335544523u;

		public const uint isc_wal_err_expansion = 335544524u;

		public const uint isc_wal_err_setup = 335544525u;

		public const uint isc_wal_err_ww_sync = 335544526u;

		public const uint isc_wal_err_ww_start = 335544527u;

		public const uint isc_shutdown = 335544528u;

		public const uint isc_existing_priv_mod = 335544529u;

		public const uint isc_primary_key_ref = 335544530u;

		public const uint isc_primary_key_notnull = 335544531u;

		public const uint isc_ref_cnstrnt_notfound = 335544532u;

		public const uint isc_foreign_key_notfound = 335544533u;

		public const uint isc_ref_cnstrnt_update = 335544534u;

		public const uint isc_check_cnstrnt_update = 335544535u;

		public const uint isc_check_cnstrnt_del = 335544536u;

		public const uint isc_integ_index_seg_del = 335544537u;

		public const uint isc_integ_index_seg_mod = 335544538u;

		public const uint isc_integ_index_del = 335544539u;

		public const uint isc_integ_index_mod = 335544540u;

		public const uint isc_check_trig_del = 335544541u;

		public const uint isc_check_trig_update = 335544542u;

		public const uint isc_cnstrnt_fld_del = 335544543u;

		public const uint isc_cnstrnt_fld_rename = 335544544u;

		public const uint isc_rel_cnstrnt_update = 335544545u;

		public const uint isc_constaint_on_view = 335544546u;

		public const uint isc_invld_cnstrnt_type = 335544547u;

		public const uint isc_primary_key_exists = 335544548u;

		public const uint isc_systrig_update = 335544549u;

		public const uint isc_not_rel_owner = 335544550u;

		public const uint isc_grant_obj_notfound = 335544551u;

		public const uint isc_grant_fld_notfound = 335544552u;

		public const uint isc_grant_nopriv = 335544553u;

		public const uint isc_nonsql_security_rel = 335544554u;

		public const uint isc_nonsql_security_fld = 335544555u;

		public const uint isc_wal_cache_err = 335544556u;

		public const uint isc_shutfail = 335544557u;

		public const uint isc_check_constraint = 335544558u;

		public const uint isc_bad_svc_handle = 335544559u;

		public const uint isc_shutwarn = 335544560u;

		public const uint isc_wrospbver = 335544561u;

		public const uint isc_bad_spb_form = 335544562u;

		public const uint isc_svcnotdef = 335544563u;

		public const uint isc_no_jrn = 335544564u;

		public const uint isc_transliteration_failed = 335544565u;

		public const uint isc_start_cm_for_wal = 335544566u;

		public const uint isc_wal_ovflow_log_required = 335544567u;

		public const uint isc_text_subtype = 335544568u;

		/// <summary>
		/// Names with the isc_dsql_ prefix begin here but still belong to the contiguous first run:
		/// 335544321 + 248 = 335544569. They are a different numeric range from the later isc_dsql_
		/// constants, which start at 336003074 after the isc_gfix_ run. The prefix alone therefore
		/// does not tell which range a code falls in.
		/// </summary>
		public const uint isc_dsql_error = 335544569u;

		public const uint isc_dsql_command_err = 335544570u;

		public const uint isc_dsql_constant_err = 335544571u;

		public const uint isc_dsql_cursor_err = 335544572u;

		public const uint isc_dsql_datatype_err = 335544573u;

		public const uint isc_dsql_decl_err = 335544574u;

		public const uint isc_dsql_cursor_update_err = 335544575u;

		public const uint isc_dsql_cursor_open_err = 335544576u;

		public const uint isc_dsql_cursor_close_err = 335544577u;

		public const uint isc_dsql_field_err = 335544578u;

		public const uint isc_dsql_internal_err = 335544579u;

		public const uint isc_dsql_relation_err = 335544580u;

		public const uint isc_dsql_procedure_err = 335544581u;

		public const uint isc_dsql_request_err = 335544582u;

		public const uint isc_dsql_sqlda_err = 335544583u;

		public const uint isc_dsql_var_count_err = 335544584u;

		public const uint isc_dsql_stmt_handle = 335544585u;

		public const uint isc_dsql_function_err = 335544586u;

		public const uint isc_dsql_blob_err = 335544587u;

		public const uint isc_collation_not_found = 335544588u;

		public const uint isc_collation_not_for_charset = 335544589u;

		public const uint isc_dsql_dup_option = 335544590u;

		public const uint isc_dsql_tran_err = 335544591u;

		public const uint isc_dsql_invalid_array = 335544592u;

		public const uint isc_dsql_max_arr_dim_exceeded = 335544593u;

		public const uint isc_dsql_arr_range_error = 335544594u;

		public const uint isc_dsql_trigger_err = 335544595u;

		public const uint isc_dsql_subselect_err = 335544596u;

		public const uint isc_dsql_crdb_prepare_err = 335544597u;

		public const uint isc_specify_field_err = 335544598u;

		public const uint isc_num_field_err = 335544599u;

		public const uint isc_col_name_err = 335544600u;

		public const uint isc_where_err = 335544601u;

		public const uint isc_table_view_err = 335544602u;

		public const uint isc_distinct_err = 335544603u;

		public const uint isc_key_field_count_err = 335544604u;

		public const uint isc_subquery_err = 335544605u;

		public const uint isc_expression_eval_err = 335544606u;

		public const uint isc_node_err = 335544607u;

		public const uint isc_command_end_err = 335544608u;

		public const uint isc_index_name = 335544609u;

		public const uint isc_exception_name = 335544610u;

		public const uint isc_field_name = 335544611u;

		public const uint isc_token_err = 335544612u;

		public const uint isc_union_err = 335544613u;

		public const uint isc_dsql_construct_err = 335544614u;

		public const uint isc_field_aggregate_err = 335544615u;

		public const uint isc_field_ref_err = 335544616u;

		public const uint isc_order_by_err = 335544617u;

		public const uint isc_return_mode_err = 335544618u;

		public const uint isc_extern_func_err = 335544619u;

		public const uint isc_alias_conflict_err = 335544620u;

		public const uint isc_procedure_conflict_error = 335544621u;

		public const uint isc_relation_conflict_err = 335544622u;

		public const uint isc_dsql_domain_err = 335544623u;

		public const uint isc_idx_seg_err = 335544624u;

		public const uint isc_node_name_err = 335544625u;

		public const uint isc_table_name = 335544626u;

		public const uint isc_proc_name = 335544627u;

		public const uint isc_idx_create_err = 335544628u;

		public const uint isc_wal_shadow_err = 335544629u;

		public const uint isc_dependency = 335544630u;

		public const uint isc_idx_key_err = 335544631u;

		public const uint isc_dsql_file_length_err = 335544632u;

		public const uint isc_dsql_shadow_number_err = 335544633u;

		public const uint isc_dsql_token_unk_err = 335544634u;

		public const uint isc_dsql_no_relation_alias = 335544635u;

		public const uint isc_indexname = 335544636u;

		public const uint isc_no_stream_plan = 335544637u;

		public const uint isc_stream_twice = 335544638u;

		public const uint isc_stream_not_found = 335544639u;

		public const uint isc_collation_requires_text = 335544640u;

		public const uint isc_dsql_domain_not_found = 335544641u;

		public const uint isc_index_unused = 335544642u;

		public const uint isc_dsql_self_join = 335544643u;

		public const uint isc_stream_bof = 335544644u;

		public const uint isc_stream_crack = 335544645u;

		public const uint isc_db_or_file_exists = 335544646u;

		public const uint isc_invalid_operator = 335544647u;

		public const uint isc_conn_lost = 335544648u;

		public const uint isc_bad_checksum = 335544649u;

		public const uint isc_page_type_err = 335544650u;

		public const uint isc_ext_readonly_err = 335544651u;

		public const uint isc_sing_select_err = 335544652u;

		public const uint isc_psw_attach = 335544653u;

		public const uint isc_psw_start_trans = 335544654u;

		public const uint isc_invalid_direction = 335544655u;

		public const uint isc_dsql_var_conflict = 335544656u;

		public const uint isc_dsql_no_blob_array = 335544657u;

		public const uint isc_dsql_base_table = 335544658u;

		public const uint isc_duplicate_base_table = 335544659u;

		public const uint isc_view_alias = 335544660u;

		public const uint isc_index_root_page_full = 335544661u;

		public const uint isc_dsql_blob_type_unknown = 335544662u;

		public const uint isc_req_max_clones_exceeded = 335544663u;

		public const uint isc_dsql_duplicate_spec = 335544664u;

		public const uint isc_unique_key_violation = 335544665u;

		public const uint isc_srvr_version_too_old = 335544666u;

		public const uint isc_drdb_completed_with_errs = 335544667u;

		public const uint isc_dsql_procedure_use_err = 335544668u;

		public const uint isc_dsql_count_mismatch = 335544669u;

		public const uint isc_blob_idx_err = 335544670u;

		public const uint isc_array_idx_err = 335544671u;

		public const uint isc_key_field_err = 335544672u;

		public const uint isc_no_delete = 335544673u;

		public const uint isc_del_last_field = 335544674u;

		public const uint isc_sort_err = 335544675u;

		public const uint isc_sort_mem_err = 335544676u;

		public const uint isc_version_err = 335544677u;

		public const uint isc_inval_key_posn = 335544678u;

		public const uint isc_no_segments_err = 335544679u;

		public const uint isc_crrp_data_err = 335544680u;

		public const uint isc_rec_size_err = 335544681u;

		public const uint isc_dsql_field_ref = 335544682u;

		public const uint isc_req_depth_exceeded = 335544683u;

		public const uint isc_no_field_access = 335544684u;

		public const uint isc_no_dbkey = 335544685u;

		public const uint isc_jrn_format_err = 335544686u;

		public const uint isc_jrn_file_full = 335544687u;

		public const uint isc_dsql_open_cursor_request = 335544688u;

		public const uint isc_ib_error = 335544689u;

		public const uint isc_cache_redef = 335544690u;

		public const uint isc_cache_too_small = 335544691u;

		public const uint isc_log_redef = 335544692u;

		public const uint isc_log_too_small = 335544693u;

		public const uint isc_partition_too_small = 335544694u;

		public const uint isc_partition_not_supp = 335544695u;

		public const uint isc_log_length_spec = 335544696u;

		public const uint isc_precision_err = 335544697u;

		public const uint isc_scale_nogt = 335544698u;

		public const uint isc_expec_short = 335544699u;

		public const uint isc_expec_long = 335544700u;

		public const uint isc_expec_ushort = 335544701u;

		public const uint isc_like_escape_invalid = 335544702u;

		public const uint isc_svcnoexe = 335544703u;

		public const uint isc_net_lookup_err = 335544704u;

		public const uint isc_service_unknown = 335544705u;

		public const uint isc_host_unknown = 335544706u;

		public const uint isc_grant_nopriv_on_base = 335544707u;

		/// <summary>
		/// An isc_dyn_ name inside the first run, at 335544708. The later isc_dyn_ constants start
		/// at 336068796. Code that groups codes by value range and code that groups them by name
		/// prefix will put this constant in different groups.
		/// </summary>
		public const uint isc_dyn_fld_ambiguous = 335544708u;

		public const uint isc_dsql_agg_ref_err = 335544709u;

		public const uint isc_complex_view = 335544710u;

		public const uint isc_unprepared_stmt = 335544711u;

		public const uint isc_expec_positive = 335544712u;

		public const uint isc_dsql_sqlda_value_err = 335544713u;

		public const uint isc_invalid_array_id = 335544714u;

		public const uint isc_extfile_uns_op = 335544715u;

		public const uint isc_svc_in_use = 335544716u;

		public const uint isc_err_stack_limit = 335544717u;

		public const uint isc_invalid_key = 335544718u;

		public const uint isc_net_init_error = 335544719u;

		public const uint isc_loadlib_failure = 335544720u;

		public const uint isc_network_error = 335544721u;

		public const uint isc_net_connect_err = 335544722u;

		public const uint isc_net_connect_listen_err = 335544723u;

		public const uint isc_net_event_connect_err = 335544724u;

		public const uint isc_net_event_listen_err = 335544725u;

		public const uint isc_net_read_err = 335544726u;

		public const uint isc_net_write_err = 335544727u;

		public const uint isc_integ_index_deactivate = 335544728u;

		public const uint isc_integ_deactivate_primary = 335544729u;

		public const uint isc_cse_not_supported = 335544730u;

		public const uint isc_tra_must_sweep = 335544731u;

		public const uint isc_unsupported_network_drive = 335544732u;

		public const uint isc_io_create_err = 335544733u;

		public const uint isc_io_open_err = 335544734u;

		public const uint isc_io_close_err = 335544735u;

		public const uint isc_io_read_err = 335544736u;

		public const uint isc_io_write_err = 335544737u;

		public const uint isc_io_delete_err = 335544738u;

		public const uint isc_io_access_err = 335544739u;

		public const uint isc_udf_exception = 335544740u;

		public const uint isc_lost_db_connection = 335544741u;

		public const uint isc_no_write_user_priv = 335544742u;

		public const uint isc_token_too_long = 335544743u;

		public const uint isc_max_att_exceeded = 335544744u;

		public const uint isc_login_same_as_role_name = 335544745u;

		/// <summary>
		/// The first run steps from 335544745 on the line above to 335544747 here, so no name in
		/// this class has the value 335544746. From this constant the values again rise by exactly
		/// one per line, up to 335544817 on isc_udf_name: 747 + 70 = 817 across the 71 declarations
		/// of this stretch.
		/// </summary>
		public const uint isc_usrname_too_long = 335544747u;

		public const uint isc_password_too_long = 335544748u;

		public const uint isc_usrname_required = 335544749u;

		public const uint isc_password_required = 335544750u;

		public const uint isc_bad_protocol = 335544751u;

		public const uint isc_dup_usrname_found = 335544752u;

		public const uint isc_usrname_not_found = 335544753u;

		public const uint isc_error_adding_sec_record = 335544754u;

		public const uint isc_error_modifying_sec_record = 335544755u;

		public const uint isc_error_deleting_sec_record = 335544756u;

		public const uint isc_error_updating_sec_db = 335544757u;

		public const uint isc_sort_rec_size_err = 335544758u;

		public const uint isc_bad_default_value = 335544759u;

		public const uint isc_invalid_clause = 335544760u;

		public const uint isc_too_many_handles = 335544761u;

		public const uint isc_optimizer_blk_exc = 335544762u;

		public const uint isc_invalid_string_constant = 335544763u;

		public const uint isc_transitional_date = 335544764u;

		public const uint isc_read_only_database = 335544765u;

		public const uint isc_must_be_dialect_2_and_up = 335544766u;

		public const uint isc_blob_filter_exception = 335544767u;

		public const uint isc_exception_access_violation = 335544768u;

		public const uint isc_exception_datatype_missalignment = 335544769u;

		public const uint isc_exception_array_bounds_exceeded = 335544770u;

		public const uint isc_exception_float_denormal_operand = 335544771u;

		public const uint isc_exception_float_divide_by_zero = 335544772u;

		public const uint isc_exception_float_inexact_result = 335544773u;

		public const uint isc_exception_float_invalid_operand = 335544774u;

		public const uint isc_exception_float_overflow = 335544775u;

		public const uint isc_exception_float_stack_check = 335544776u;

		public const uint isc_exception_float_underflow = 335544777u;

		public const uint isc_exception_integer_divide_by_zero = 335544778u;

		public const uint isc_exception_integer_overflow = 335544779u;

		public const uint isc_exception_unknown = 335544780u;

		public const uint isc_exception_stack_overflow = 335544781u;

		public const uint isc_exception_sigsegv = 335544782u;

		public const uint isc_exception_sigill = 335544783u;

		public const uint isc_exception_sigbus = 335544784u;

		public const uint isc_exception_sigfpe = 335544785u;

		public const uint isc_ext_file_delete = 335544786u;

		public const uint isc_ext_file_modify = 335544787u;

		public const uint isc_adm_task_denied = 335544788u;

		public const uint isc_extract_input_mismatch = 335544789u;

		public const uint isc_insufficient_svc_privileges = 335544790u;

		public const uint isc_file_in_use = 335544791u;

		public const uint isc_service_att_err = 335544792u;

		public const uint isc_ddl_not_allowed_by_db_sql_dial = 335544793u;

		public const uint isc_cancelled = 335544794u;

		public const uint isc_unexp_spb_form = 335544795u;

		public const uint isc_sql_dialect_datatype_unsupport = 335544796u;

		public const uint isc_svcnouser = 335544797u;

		public const uint isc_depend_on_uncommitted_rel = 335544798u;

		public const uint isc_svc_name_missing = 335544799u;

		public const uint isc_too_many_contexts = 335544800u;

		public const uint isc_datype_notsup = 335544801u;

		public const uint isc_dialect_reset_warning = 335544802u;

		public const uint isc_dialect_not_changed = 335544803u;

		public const uint isc_database_create_failed = 335544804u;

		public const uint isc_inv_dialect_specified = 335544805u;

		public const uint isc_valid_db_dialects = 335544806u;

		public const uint isc_sqlwarn = 335544807u;

		public const uint isc_dtype_renamed = 335544808u;

		public const uint isc_extern_func_dir_error = 335544809u;

		public const uint isc_date_range_exceeded = 335544810u;

		public const uint isc_inv_client_dialect_specified = 335544811u;

		public const uint isc_valid_client_dialects = 335544812u;

		public const uint isc_optimizer_between_err = 335544813u;

		public const uint isc_service_not_supported = 335544814u;

		public const uint isc_savepoint_err = 335544815u;

		public const uint isc_generator_name = 335544816u;

		public const uint isc_udf_name = 335544817u;

		/// <summary>
		/// Values jump here by 335740929 - 335544817 = 196112 and, unlike the first run, become
		/// sparse. After 335740930 the next is 335740932. The run then goes 932 to 937, 940 to 948,
		/// 951, 991 to 995, and after that only 335741012, 335741018, 335741036, 335741038,
		/// 335741039 and 335741041. Code that treats these as a dense range cannot assume one name
		/// per value.
		/// </summary>
		public const uint isc_gfix_db_name = 335740929u;

		public const uint isc_gfix_invalid_sw = 335740930u;

		public const uint isc_gfix_incmp_sw = 335740932u;

		public const uint isc_gfix_replay_req = 335740933u;

		public const uint isc_gfix_pgbuf_req = 335740934u;

		public const uint isc_gfix_val_req = 335740935u;

		public const uint isc_gfix_pval_req = 335740936u;

		public const uint isc_gfix_trn_req = 335740937u;

		public const uint isc_gfix_full_req = 335740940u;

		public const uint isc_gfix_usrname_req = 335740941u;

		public const uint isc_gfix_pass_req = 335740942u;

		public const uint isc_gfix_subs_name = 335740943u;

		public const uint isc_gfix_wal_req = 335740944u;

		public const uint isc_gfix_sec_req = 335740945u;

		public const uint isc_gfix_nval_req = 335740946u;

		public const uint isc_gfix_type_shut = 335740947u;

		public const uint isc_gfix_retry = 335740948u;

		public const uint isc_gfix_retry_db = 335740951u;

		/// <summary>
		/// Steps from 335740951 on the line above to 335740991 here, a gap of 40, with no name in
		/// this class for any value in between.
		/// </summary>
		public const uint isc_gfix_exceed_max = 335740991u;

		public const uint isc_gfix_corrupt_pool = 335740992u;

		public const uint isc_gfix_mem_exhausted = 335740993u;

		public const uint isc_gfix_bad_pool = 335740994u;

		public const uint isc_gfix_trn_not_valid = 335740995u;

		/// <summary>
		/// From here to the end of this run the values are far apart: 335741012, then 6 higher,
		/// then 18 higher, then 2, 1 and 2.
		/// </summary>
		public const uint isc_gfix_unexp_eoi = 335741012u;

		public const uint isc_gfix_recon_fail = 335741018u;

		public const uint isc_gfix_trn_unknown = 335741036u;

		public const uint isc_gfix_mode_req = 335741038u;

		public const uint isc_gfix_opt_SQL_dialect = 335741039u;

		public const uint isc_gfix_commits_opt = 335741041u;

		/// <summary>
		/// New run starting 336003074 - 335741041 = 262033 above the last isc_gfix_ value. It
		/// counts up by one per line through 336003077. No constant has 336003078, and it resumes
		/// at 336003079 on the isc_isc_ name and continues by one up to 336003093.
		/// </summary>
		public const uint isc_dsql_dbkey_from_non_table = 336003074u;

		public const uint isc_dsql_transitional_numeric = 336003075u;

		public const uint isc_dsql_dialect_warning_expr = 336003076u;

		public const uint isc_sql_db_dialect_dtype_unsupport = 336003077u;

		/// <summary>
		/// Its value is two above the line before, not one; this is the single gap in the run that
		/// starts at 336003074.
		/// </summary>
		public const uint isc_isc_sql_dialect_conflict_num = 336003079u;

		public const uint isc_dsql_warning_number_ambiguous = 336003080u;

		public const uint isc_dsql_warning_number_ambiguous1 = 336003081u;

		public const uint isc_dsql_warn_precision_ambiguous = 336003082u;

		public const uint isc_dsql_warn_precision_ambiguous1 = 336003083u;

		public const uint isc_dsql_warn_precision_ambiguous2 = 336003084u;

		public const uint isc_dsql_rows_ties_err = 336003085u;

		public const uint isc_dsql_cursor_stmt_err = 336003086u;

		public const uint isc_dsql_on_commit_invalid = 336003087u;

		public const uint isc_dsql_gen_cnstrnt_ref_temp = 336003088u;

		public const uint isc_dsql_persist_cnstrnt_ref_temp = 336003089u;

		public const uint isc_dsql_temp_cnstrnt_ref_persist = 336003090u;

		public const uint isc_dsql_persist_refs_temp = 336003091u;

		public const uint isc_dsql_temp_refs_persist = 336003092u;

		public const uint isc_dsql_temp_refs_mismatch = 336003093u;

		/// <summary>
		/// New run starting 336068796 - 336003093 = 65703 above the previous run's last value. It
		/// counts by one only through 336068804. No name in this class holds 336068805 to 336068811
		/// or 336068819.
		/// </summary>
		public const uint isc_dyn_role_does_not_exist = 336068796u;

		public const uint isc_dyn_no_grant_admin_opt = 336068797u;

		public const uint isc_dyn_user_not_role_member = 336068798u;

		public const uint isc_dyn_delete_role_failed = 336068799u;

		public const uint isc_dyn_grant_role_to_user = 336068800u;

		public const uint isc_dyn_inv_sql_role_name = 336068801u;

		public const uint isc_dyn_dup_sql_role = 336068802u;

		public const uint isc_dyn_kywd_spec_for_role = 336068803u;

		public const uint isc_dyn_roles_not_supported = 336068804u;

		/// <summary>
		/// Resumes at 336068812 after the break that follows 336068804, then counts by one to
		/// 336068818.
		/// </summary>
		public const uint isc_dyn_domain_name_exists = 336068812u;

		public const uint isc_dyn_field_name_exists = 336068813u;

		public const uint isc_dyn_dependency_exists = 336068814u;

		public const uint isc_dyn_dtype_invalid = 336068815u;

		public const uint isc_dyn_char_fld_too_small = 336068816u;

		public const uint isc_dyn_invalid_dtype_conversion = 336068817u;

		public const uint isc_dyn_dtype_conv_invalid = 336068818u;

		/// <summary>
		/// Two above the line before. Values 336068818 and 336068820 sit on either side of a value
		/// no constant here uses.
		/// </summary>
		public const uint isc_dyn_gen_does_not_exist = 336068820u;

		public const uint isc_dyn_delete_generator_failed = 336068821u;

		/// <summary>
		/// New run starting 336330753 - 336068821 = 261932 above the previous run's last value. It
		/// counts by one to 336330767, then restarts at 336330772, so 336330768 to 336330771 have
		/// no name here. Further on the run thins into short clusters such as 336330934 to
		/// 336330936 and single values, ending at 336331034.
		/// </summary>
		public const uint isc_gbak_unknown_switch = 336330753u;

		public const uint isc_gbak_page_size_missing = 336330754u;

		public const uint isc_gbak_page_size_toobig = 336330755u;

		public const uint isc_gbak_redir_ouput_missing = 336330756u;

		public const uint isc_gbak_switches_conflict = 336330757u;

		public const uint isc_gbak_unknown_device = 336330758u;

		public const uint isc_gbak_no_protection = 336330759u;

		public const uint isc_gbak_page_size_not_allowed = 336330760u;

		public const uint isc_gbak_multi_source_dest = 336330761u;

		public const uint isc_gbak_filename_missing = 336330762u;

		public const uint isc_gbak_dup_inout_names = 336330763u;

		public const uint isc_gbak_inv_page_size = 336330764u;

		public const uint isc_gbak_db_specified = 336330765u;

		public const uint isc_gbak_db_exists = 336330766u;

		public const uint isc_gbak_unk_device = 336330767u;

		/// <summary>
		/// Restarts four above 336330767 from the line before, then counts by one up to 336330804.
		/// Worked check: 336330772 + 32 = 336330804 across the 33 declarations from here to
		/// isc_gbak_inv_array_dim.
		/// </summary>
		public const uint isc_gbak_blob_info_failed = 336330772u;

		public const uint isc_gbak_unk_blob_item = 336330773u;

		public const uint isc_gbak_get_seg_failed = 336330774u;

		public const uint isc_gbak_close_blob_failed = 336330775u;

		public const uint isc_gbak_open_blob_failed = 336330776u;

		public const uint isc_gbak_put_blr_gen_id_failed = 336330777u;

		public const uint isc_gbak_unk_type = 336330778u;

		public const uint isc_gbak_comp_req_failed = 336330779u;

		public const uint isc_gbak_start_req_failed = 336330780u;

		public const uint isc_gbak_rec_failed = 336330781u;

		public const uint isc_gbak_rel_req_failed = 336330782u;

		public const uint isc_gbak_db_info_failed = 336330783u;

		public const uint isc_gbak_no_db_desc = 336330784u;

		public const uint isc_gbak_db_create_failed = 336330785u;

		public const uint isc_gbak_decomp_len_error = 336330786u;

		public const uint isc_gbak_tbl_missing = 336330787u;

		public const uint isc_gbak_blob_col_missing = 336330788u;

		public const uint isc_gbak_create_blob_failed = 336330789u;

		public const uint isc_gbak_put_seg_failed = 336330790u;

		public const uint isc_gbak_rec_len_exp = 336330791u;

		public const uint isc_gbak_inv_rec_len = 336330792u;

		public const uint isc_gbak_exp_data_type = 336330793u;

		public const uint isc_gbak_gen_id_failed = 336330794u;

		public const uint isc_gbak_unk_rec_type = 336330795u;

		public const uint isc_gbak_inv_bkup_ver = 336330796u;

		public const uint isc_gbak_missing_bkup_desc = 336330797u;

		public const uint isc_gbak_string_trunc = 336330798u;

		public const uint isc_gbak_cant_rest_record = 336330799u;

		public const uint isc_gbak_send_failed = 336330800u;

		public const uint isc_gbak_no_tbl_name = 336330801u;

		public const uint isc_gbak_unexp_eof = 336330802u;

		public const uint isc_gbak_db_format_too_old = 336330803u;

		public const uint isc_gbak_inv_array_dim = 336330804u;

		/// <summary>
		/// Three above 336330804 on the line above; 336330805 and 336330806 are unnamed. After this
		/// the gbak values are widely spaced, for example 336330818 is followed by 336330934, a
		/// step of 116.
		/// </summary>
		public const uint isc_gbak_xdr_len_expected = 336330807u;

		public const uint isc_gbak_open_bkup_error = 336330817u;

		public const uint isc_gbak_open_error = 336330818u;

		public const uint isc_gbak_missing_block_fac = 336330934u;

		public const uint isc_gbak_inv_block_fac = 336330935u;

		public const uint isc_gbak_block_fac_specified = 336330936u;

		public const uint isc_gbak_missing_username = 336330940u;

		public const uint isc_gbak_missing_password = 336330941u;

		public const uint isc_gbak_missing_skipped_bytes = 336330952u;

		public const uint isc_gbak_inv_skipped_bytes = 336330953u;

		public const uint isc_gbak_err_restore_charset = 336330965u;

		public const uint isc_gbak_err_restore_collation = 336330967u;

		public const uint isc_gbak_read_error = 336330972u;

		public const uint isc_gbak_write_error = 336330973u;

		public const uint isc_gbak_db_in_use = 336330985u;

		public const uint isc_gbak_sysmemex = 336330990u;

		/// <summary>
		/// Step from 336330990 to 336331002. The remaining gbak codes come in small clusters
		/// (336331010 to 336331012, 336331014 to 336331023) with single values between.
		/// </summary>
		public const uint isc_gbak_restore_role_failed = 336331002u;

		public const uint isc_gbak_role_op_missing = 336331005u;

		public const uint isc_gbak_page_buffers_missing = 336331010u;

		public const uint isc_gbak_page_buffers_wrong_param = 336331011u;

		public const uint isc_gbak_page_buffers_restore = 336331012u;

		public const uint isc_gbak_inv_size = 336331014u;

		public const uint isc_gbak_file_outof_sequence = 336331015u;

		public const uint isc_gbak_join_file_missing = 336331016u;

		public const uint isc_gbak_stdin_not_supptd = 336331017u;

		public const uint isc_gbak_stdout_not_supptd = 336331018u;

		public const uint isc_gbak_bkup_corrupt = 336331019u;

		public const uint isc_gbak_unk_db_file_spec = 336331020u;

		public const uint isc_gbak_hdr_write_failed = 336331021u;

		public const uint isc_gbak_disk_space_ex = 336331022u;

		public const uint isc_gbak_size_lt_min = 336331023u;

		public const uint isc_gbak_svc_name_missing = 336331025u;

		public const uint isc_gbak_not_ownr = 336331026u;

		public const uint isc_gbak_mode_req = 336331031u;

		public const uint isc_gbak_validate_restore = 336331034u;

		/// <summary>
		/// New run starting 336723983 - 336331034 = 392949 above the previous run's last value. It
		/// counts by one to 336723992, restarts at 336723996 and climbs to 336724006, skips
		/// 336724007, and continues at 336724008 to 336724012 and at 336724044 to 336724049.
		/// </summary>
		public const uint isc_gsec_cant_open_db = 336723983u;

		public const uint isc_gsec_switches_error = 336723984u;

		public const uint isc_gsec_no_op_spec = 336723985u;

		public const uint isc_gsec_no_usr_name = 336723986u;

		public const uint isc_gsec_err_add = 336723987u;

		public const uint isc_gsec_err_modify = 336723988u;

		public const uint isc_gsec_err_find_mod = 336723989u;

		public const uint isc_gsec_err_rec_not_found = 336723990u;

		public const uint isc_gsec_err_delete = 336723991u;

		public const uint isc_gsec_err_find_del = 336723992u;

		/// <summary>
		/// Four above 336723992 on the line before, so 336723993 to 336723995 have no name here.
		/// From this line the values rise by one for eleven declarations, up to 336724006.
		/// </summary>
		public const uint isc_gsec_err_find_disp = 336723996u;

		public const uint isc_gsec_inv_param = 336723997u;

		public const uint isc_gsec_op_specified = 336723998u;

		public const uint isc_gsec_pw_specified = 336723999u;

		public const uint isc_gsec_uid_specified = 336724000u;

		public const uint isc_gsec_gid_specified = 336724001u;

		public const uint isc_gsec_proj_specified = 336724002u;

		public const uint isc_gsec_org_specified = 336724003u;

		public const uint isc_gsec_fname_specified = 336724004u;

		public const uint isc_gsec_mname_specified = 336724005u;

		public const uint isc_gsec_lname_specified = 336724006u;

		public const uint isc_gsec_inv_switch = 336724008u;

		public const uint isc_gsec_amb_switch = 336724009u;

		public const uint isc_gsec_no_op_specified = 336724010u;

		public const uint isc_gsec_params_not_allowed = 336724011u;

		public const uint isc_gsec_incompat_switch = 336724012u;

		/// <summary>
		/// Jumps 32 above 336724012 from the line before, then counts by one for six declarations
		/// up to 336724049, the end of this run.
		/// </summary>
		public const uint isc_gsec_inv_username = 336724044u;

		public const uint isc_gsec_inv_pw_length = 336724045u;

		public const uint isc_gsec_db_specified = 336724046u;

		public const uint isc_gsec_db_admin_specified = 336724047u;

		public const uint isc_gsec_db_admin_pw_specified = 336724048u;

		public const uint isc_gsec_sql_role_specified = 336724049u;

		/// <summary>
		/// New run starting 336789504 - 336724049 = 65455 above the previous run's last value. The
		/// next value is 336789523, 19 higher. After that the run counts in stretches: 523 to 532,
		/// 534 to 541, a lone 563, and 570 to 578.
		/// </summary>
		public const uint isc_license_no_file = 336789504u;

		public const uint isc_license_op_specified = 336789523u;

		public const uint isc_license_op_missing = 336789524u;

		public const uint isc_license_inv_switch = 336789525u;

		public const uint isc_license_inv_switch_combo = 336789526u;

		public const uint isc_license_inv_op_combo = 336789527u;

		public const uint isc_license_amb_switch = 336789528u;

		public const uint isc_license_inv_parameter = 336789529u;

		public const uint isc_license_param_specified = 336789530u;

		public const uint isc_license_param_req = 336789531u;

		public const uint isc_license_syntx_error = 336789532u;

		/// <summary>
		/// Two above 336789532 on the line before; 336789533 is unnamed, and from here the values
		/// rise by one up to 336789541.
		/// </summary>
		public const uint isc_license_dup_id = 336789534u;

		public const uint isc_license_inv_id_key = 336789535u;

		public const uint isc_license_err_remove = 336789536u;

		public const uint isc_license_err_update = 336789537u;

		public const uint isc_license_err_convert = 336789538u;

		public const uint isc_license_err_unk = 336789539u;

		public const uint isc_license_svc_err_add = 336789540u;

		public const uint isc_license_svc_err_remove = 336789541u;

		public const uint isc_license_eval_exists = 336789563u;

		/// <summary>
		/// Starts the last stretch of this run: seven above 336789563 on the line before, then one
		/// per line up to 336789578. The names in this stretch do not all share the isc_license_
		/// prefix.
		/// </summary>
		public const uint isc_smp_cpu_license = 336789570u;

		public const uint isc_node_locked_full_unlimited_serve = 336789571u;

		public const uint isc_dev_only_full_server_licenses = 336789572u;

		public const uint isc_license_not_registered = 336789573u;

		public const uint isc_license_library_unloadable = 336789574u;

		public const uint isc_license_registration_file = 336789575u;

		public const uint isc_license_expire_limit = 336789576u;

		public const uint isc_license_bad_reg_file = 336789577u;

		public const uint isc_license_bad_lic_file = 336789578u;

		/// <summary>
		/// Last run of codes, starting 336920577 - 336789578 = 130999 above the previous run's last
		/// value. It counts by one through 336920580 and then resumes at 336920605, so the four
		/// values from 336920577 and the three from 336920605 form two separate clusters.
		/// </summary>
		public const uint isc_gstat_unknown_switch = 336920577u;

		public const uint isc_gstat_retry = 336920578u;

		public const uint isc_gstat_wrong_ods = 336920579u;

		public const uint isc_gstat_unexpected_eof = 336920580u;

		public const uint isc_gstat_open_err = 336920605u;

		public const uint isc_gstat_read_err = 336920606u;

		public const uint isc_gstat_sysmemex = 336920607u;

		/// <summary>
		/// The only member typed ushort rather than uint. Combined with a uint code in an
		/// expression it widens to uint, and with an int it widens to int, so neither case needs a
		/// cast. Its value, 714, lies far below the smallest code here (335544321), so it never
		/// equals any of them.
		/// </summary>
		public const ushort isc_err_max = 714;

		/// <summary>
		/// An explicit static constructor, so the runtime runs it once, just before the first
		/// access to a non-const static member or the first instance creation. Const reads are
		/// compiled to literals and never trigger it. If it throws, the type cannot be used
		/// afterwards, and each later access raises TypeInitializationException.
		/// </summary>
		static IBErrorCodes()
		{
			// Forces the type initializer of Borland.Delphi.Units.System to run before anything
			// else in this class. RunClassConstructor does not run an initializer that has already
			// completed, so repeating this on every start-up path has no extra effect. Keeping it
			// first means System's static setup runs before the hook below.
			global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
			// Runs only after the System initializer call above has returned. The hook's body is
			// empty, so this call changes no state in this class.
			RunInitialization();
		}

		/// <summary>
		/// Public and static, so the first outside call triggers the static constructor above, and
		/// with it System's initializer, before the body runs. The static constructor's own call
		/// does not re-enter initialization, because the runtime treats the type as already
		/// initializing on that thread. The body is empty, so a direct call has no effect beyond
		/// that first-time initialization.
		/// </summary>
		public static void RunInitialization()
		{
		}
	}
}
