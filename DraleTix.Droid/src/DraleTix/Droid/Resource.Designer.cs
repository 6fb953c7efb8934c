#pragma warning disable 1591

namespace DraleTix.Droid
{
	public partial class Resource
	{
		
		public class IdResources
		{
			
			public const int action_container = 2131296270;
			public const int action_divider = 2131296271;
			public const int action_image = 2131296272;
			public const int action_text = 2131296273;
			public const int actions = 2131296274;
			public const int async = 2131296275;
			public const int back_btn = 2131296276;
			public const int id_21 = 2131296277;
			public const int blocking = 2131296278;
			public const int chronometer = 2131296279;
			public const int container = 2131296280;
			public const int cuatro = 2131296281;
			public const int done_btn = 2131296282;
			public const int edit_query = 2131296283;
			public const int email_cancellation_otp = 2131296284;
			public const int email_confirmation_otp = 2131296285;
			public const int email_enrollment_otp = 2131296286;
			public const int email_iso_cancellation_otp = 2131296287;
			public const int email_iso_confirmation_otp = 2131296288;
			public const int email_iso_enrollment_otp = 2131296289;
			public const int email_mc_cancellation_otp = 2131296290;
			public const int email_mc_confirmation_otp = 2131296291;
			public const int email_mc_enrollment_otp = 2131296292;
			public const int fl_container = 2131296293;
			public const int fl_iso_cancellation_otp = 2131296294;
			public const int fl_iso_confirmation_otp = 2131296295;
			public const int fl_iso_enrollment_otp = 2131296296;
			public const int fl_mc_cancellation_otp = 2131296297;
			public const int fl_mc_confirmation_otp = 2131296298;
			public const int fl_mc_enrollment_otp = 2131296299;
			public const int fl_quick_home_identity_request = 2131296300;
			public const int fl_sdk_consent_email_recipients = 2131296301;
			public const int fl_special_document_list = 2131296302;
			public const int fl_sviph_home_identity_request = 2131296303;
			public const int fl_sviph_personal_data_selection = 2131296304;
			public const int fl_sviph_review_identity = 2131296305;
			public const int fl_sviph_session_information = 2131296306;
			public const int img_totem_mc_confirmation_otp = 2131296325;
			public const int id_51 = 2131296307;
			public const int flh_barcode = 2131296308;
			public const int flh_face = 2131296309;
			public const int flh_onboarding = 2131296310;
			public const int flh_ocr_id_badge = 2131296311;
			public const int flh_ocr_id_document = 2131296312;
			public const int flip = 2131296313;
			public const int forever = 2131296314;
			public const int ghost_view = 2131296315;
			public const int ghost_view_holder = 2131296316;
			public const int icon = 2131296317;
			public const int icon_group = 2131296318;
			public const int img_totem_card = 2131296319;
			public const int img_totem_email_cancellation_otp = 2131296320;
			public const int img_totem_email_confirmation_otp = 2131296321;
			public const int img_totem_email_enrollment_otp = 2131296322;
			public const int img_totem_extra = 2131296323;
			public const int img_totem_mc_cancellation_otp = 2131296324;
			public const int img_totem_mc_enrollment_otp = 2131296326;
			public const int img_totem_retry = 2131296327;
			public const int img_totem_retry_email_enrollment_otp = 2131296328;
			public const int img_totem_retry_mc_confirmation_otp = 2131296329;
			public const int img_welcome_validated_identity_request = 2131296330;
			public const int img_welcome_validated_identity_request_id_document = 2131296331;
			public const int info_box_barcode = 2131296332;
			public const int info_box_face = 2131296333;
			public const int id_0 = 2131296256;
			public const int ll_sdk_consent_email = 2131296334;
			public const int loading_progress = 2131296335;
			public const int lottie_file = 2131296336;
			public const int lv_sdk_consent_email_recipients = 2131296338;
			public const int lv_special_document_list = 2131296337;
			public const int media_actions = 2131296339;
			public const int mgalerts_fl_iso_confirmation_otp = 2131296340;
			public const int mgalerts_fl_iso_confirmation_otp_detail_activate = 2131296341;
			public const int mgalerts_fl_iso_confirmation_otp_detail_deny = 2131296342;
			public const int mgalerts_fl_mc_confirmation_otp = 2131296343;
			public const int mgalerts_fl_mc_confirmation_otp_detail_activate = 2131296344;
			public const int mgalerts_fl_mc_confirmation_otp_detail_deny = 2131296345;
			public const int navigation_header_container = 2131296346;
			public const int personal_data_selection_container = 2131296347;
			public const int progress = 2131296348;
			public const int quick_home_consent_aml = 2131296349;
			public const int quick_home_consent_uv = 2131296351;
			public const int quick_home_consent_large = 2131296350;
			public const int quick_home_consent_va = 2131296352;
			public const int quick_home_consent_vv = 2131296353;
			public const int rb_mc_iso = 2131296354;
			public const int rb_mc_iso_detail = 2131296355;
			public const int rb_mc_iso_detail_activate = 2131296356;
			public const int id_1 = 2131296257;
			public const int id_2 = 2131296258;
			public const int rl_capture = 2131296357;
			public const int rl_iso_verify_options = 2131296358;
			public const int rl_mc_verify_options = 2131296359;
			public const int scan_ll = 2131296360;
			public const int sdk_consent_footer = 2131296361;
			public const int special_files_extra = 2131296364;
			public const int signature_pad_container = 2131296362;
			public const int signature_pad_footer = 2131296363;
			public const int special_files_extra_alt = 2131296365;
			public const int step_card_view = 2131296366;
			public const int step_caption_barcode = 2131296367;
			public const int step_caption_face = 2131296368;
			public const int tag_transition_group = 2131296369;
			public const int tag_unhandled_key_event_manager = 2131296370;
			public const int tag_unhandled_key_listeners = 2131296371;
			public const int toolbar_home_barcode = 2131296372;
			public const int toolbar_home_face = 2131296373;
			public const int toolbar_home_ocr = 2131296374;
			public const int toolbar_text = 2131296375;
			public const int toolbar_text_sdk_consent = 2131296376;
			public const int tt_iso_title_verify_options_iso = 2131296377;
			public const int tt_mc_title_verify_options_mc = 2131296378;
			public const int tt_mc_total_identity_request = 2131296379;
			public const int tv_all_valid_signature_doubt = 2131296380;
			public const int tv_all_valid_signature_message = 2131296381;
			public const int tv_barcode_result_text = 2131296382;
			public const int tv_barcode_scan_error_detail = 2131296383;
			public const int tv_barcode_scan_error_text = 2131296384;
			public const int tv_barcode_service_name = 2131296385;
			public const int tv_barcode_service_name_detail = 2131296386;
			public const int tv_barcode_service_nonvalidated_result = 2131296387;
			public const int tv_cancellation_email = 2131296388;
			public const int tv_cancellation_email_top = 2131296389;
			public const int tv_date_time = 2131296390;
			public const int tv_doubt_status_detail = 2131296391;
			public const int tv_face_check_count_detail = 2131296392;
			public const int tv_face_comparation = 2131296393;
			public const int tv_face_photo_error = 2131296394;
			public const int tv_face_result_description = 2131296395;
			public const int tv_face_result_text = 2131296396;
			public const int tv_face_scan_error_detail = 2131296397;
			public const int tv_face_scan_error_text = 2131296398;
			public const int tv_face_service_name = 2131296399;
			public const int tv_face_service_name_detail = 2131296400;
			public const int tv_face_service_nonvalidated_result = 2131296401;
			public const int tv_icon = 2131296402;
			public const int id_3 = 2131296259;
			public const int tv_identity_data_name_detail = 2131296403;
			public const int tv_identity_data_name_value_detail = 2131296404;
			public const int tv_identity_data_photo = 2131296405;
			public const int tv_identity_data_signature = 2131296406;
			public const int tv_identity_data_signature_holder = 2131296407;
			public const int tv_image_instruction_barcode = 2131296408;
			public const int tv_image_instruction_face = 2131296409;
			public const int tv_instruction_barcode = 2131296410;
			public const int tv_instruction_face = 2131296411;
			public const int tv_invalid_authentication = 2131296412;
			public const int tv_invalid_authentication_message = 2131296413;
			public const int tv_invalid_authentication_reintent = 2131296414;
			public const int tv_invalid_document_authentication = 2131296415;
			public const int tv_invalid_document_authentication_different_id = 2131296416;
			public const int tv_invalid_document_authentication_message = 2131296417;
			public const int tv_invalid_document_authentication_no_id = 2131296418;
			public const int tv_iso_totem_custom_description = 2131296419;
			public const int tv_iso_totem_title = 2131296420;
			public const int tv_manual_signature_doubt = 2131296421;
			public const int tv_manual_signature_message = 2131296422;
			public const int tv_match_error_explanation = 2131296423;
			public const int tv_mc_liveness_score_info = 2131296424;
			public const int tv_mc_macach_error = 2131296425;
			public const int tv_mc_match_score_info = 2131296426;
			public const int tv_mc_match_score_quality = 2131296427;
			public const int tv_mc_match_score_quality_val_2 = 2131296428;
			public const int tv_mc_match_score_quality_val = 2131296429;
			public const int tv_mc_orderbox_info = 2131296430;
			public const int tv_mc_totem_absolute_match_description = 2131296431;
			public const int tv_mc_totem_cancellation_description = 2131296432;
			public const int tv_mc_totem_confirmation_card_description = 2131296433;
			public const int tv_mc_totem_confirmation_card_title = 2131296434;
			public const int tv_mc_totem_confirmation_description = 2131296435;
			public const int tv_mc_totem_full_match_description = 2131296436;
			public const int tv_mc_totem_full_match_otp_description = 2131296437;
			public const int tv_mc_totem_liveness_score_description = 2131296438;
			public const int tv_mc_totem_liveness_score_title = 2131296439;
			public const int tv_mc_totem_orderbox_description = 2131296440;
			public const int tv_mc_totem_orderbox_title = 2131296441;
			public const int tv_mc_totem_otp_description = 2131296442;
			public const int tv_mc_totem_otp_title = 2131296443;
			public const int tv_mc_totem_partial_match_description = 2131296444;
			public const int tv_mc_totem_score_description = 2131296445;
			public const int tv_mc_totem_score_title = 2131296446;
			public const int tv_mc_totem_sms_description = 2131296447;
			public const int tv_mc_totem_sms_title = 2131296448;
			public const int tv_mc_totem_title = 2131296449;
			public const int tv_mc_totem_unknown_match_description = 2131296451;
			public const int tv_mc_totem_voice_description = 2131296450;
			public const int tv_mc_totem_voice_title = 2131296452;
			public const int tv_mc_unit_centric_lov_value = 2131296453;
			public const int tv_mc_unit_view_title_kpi_source = 2131296456;
			public const int tv_mc_unit_view_title = 2131296454;
			public const int tv_mc_unit_view_value_result_kpi_source = 2131296455;
			public const int tv_mc_unit_view_value_kpi_source = 2131296457;
			public const int tv_mc_unit_view_value_securitykey_kpi_source = 2131296458;
			public const int tv_mc_user_photo_info = 2131296459;
			public const int tv_mgalerts_certificate_validity_value = 2131296460;
			public const int tv_mgalerts_certificate_validity_value_detail_activate = 2131296461;
			public const int tv_mgalerts_certificate_validity_value_detail_deny = 2131296462;
			public const int tv_mgalerts_issuer_value = 2131296463;
			public const int tv_mgalerts_issuer_value_detail_activate = 2131296464;
			public const int tv_mgalerts_issuer_value_detail_deny = 2131296465;
			public const int tv_mgalerts_sdk_request_date_name = 2131296466;
			public const int tv_mgalerts_subject_value = 2131296467;
			public const int tv_mgalerts_subject_value_detail_activate = 2131296468;
			public const int id_4 = 2131296260;
			public const int tv_mgalerts_subject_value_detail_deny = 2131296469;
			public const int tv_notes_barcode = 2131296470;
			public const int tv_notifications_total_identity_request = 2131296471;
			public const int tv_order_result = 2131296472;
			public const int tv_order_result_card_type = 2131296473;
			public const int tv_order_result_document_number = 2131296475;
			public const int tv_order_result_expiration_date = 2131296476;
			public const int tv_order_result_identification_reference = 2131296474;
			public const int tv_order_result_name = 2131296477;
			public const int tv_order_result_name_value = 2131296478;
			public const int tv_order_result_plah = 2131296479;
			public const int tv_order_result_registered_photo = 2131296480;
			public const int tv_order_result_signature = 2131296481;
			public const int tv_ordinal_barcode = 2131296482;
			public const int tv_ordinal_face = 2131296483;
			public const int tv_ordinal_validated_identity_request = 2131296484;
			public const int tv_personal_data_selection_document = 2131296485;
			public const int tv_personal_data_selection_document_number = 2131296486;
			public const int tv_personal_data_selection_expiration_date = 2131296487;
			public const int tv_personal_data_selection_mail = 2131296488;
			public const int tv_personal_data_selection_name = 2131296489;
			public const int tv_personal_data_selection_phone = 2131296490;
			public const int tv_poor_quality_error = 2131296491;
			public const int tv_poor_quality_error_detail = 2131296492;
			public const int tv_poor_quality_instruction = 2131296493;
			public const int tv_quick_home_consent = 2131296494;
			public const int tv_quick_home_consent_none = 2131296495;
			public const int tv_quick_home_otp_validation = 2131296496;
			public const int tv_rb_iso_message = 2131296497;
			public const int tv_rb_mc_message = 2131296498;
			public const int tv_rb_mc_service_name = 2131296499;
			public const int tv_rb_mc_service_name_activate = 2131296500;
			public const int tv_rb_mc_service_name_deny = 2131296501;
			public const int tv_rb_mc_use_message = 2131296502;
			public const int tv_reason_result = 2131296503;
			public const int tv_reason_result_extra_soft = 2131296504;
			public const int tv_reintent_action_none = 2131296505;
			public const int tv_replay_message = 2131296506;
			public const int tv_replay_message_title = 2131296507;
			public const int tv_replay_message_title_note = 2131296508;
			public const int tv_sdk_consent_email = 2131296509;
			public const int tv_sdk_consent_footer = 2131296510;
			public const int tv_signature_pad_confirmation = 2131296511;
			public const int tv_special_document_list_title = 2131296512;
			public const int tv_special_files_action_result = 2131296513;
			public const int tv_special_files_instruction = 2131296514;
			public const int tv_special_files_instruction_alt = 2131296515;
			public const int tv_status_detail = 2131296516;
			public const int tv_sviph_session_information = 2131296517;
			public const int tv_sviph_total_identity_request = 2131296518;
			public const int tv_taking_photo_instructions = 2131296519;
			public const int tv_taking_photo_instructions_detail = 2131296520;
			public const int tv_technology_provider = 2131296521;
			public const int tv_title = 2131296522;
			public const int tv_title_personal_data_selection = 2131296523;
			public const int tv_title_quick_home_identity_request = 2131296524;
			public const int tv_title_sdk_consent_email_recipients = 2131296525;
			public const int tv_title_signature_pad = 2131296526;
			public const int tv_title_sviph_home_identity_request = 2131296527;
			public const int tv_title_sviph_personal_data_selection = 2131296528;
			public const int tv_title_sviph_review_identity = 2131296529;
			public const int tv_title_toolbar_barcode = 2131296530;
			public const int tv_title_toolbar_face = 2131296531;
			public const int tv_title_toolbar_iso = 2131296532;
			public const int tv_title_toolbar_mc = 2131296533;
			public const int tv_title_toolbar_ocr = 2131296534;
			public const int tv_today_tomorrow_instructions_detail = 2131296535;
			public const int tv_totem_action_result = 2131296536;
			public const int tv_totem_image_reintent_description = 2131296537;
			public const int tv_totem_reintent_description_1 = 2131296538;
			public const int tv_totem_reintent_description_1_1 = 2131296539;
			public const int tv_totem_reintent_description_2 = 2131296540;
			public const int tv_totem_reintent_description_3 = 2131296541;
			public const int tv_totem_reintent_description_retry = 2131296542;
			public const int tv_totem_retry = 2131296543;
			public const int tv_totem_retry_email_enrollment_otp = 2131296544;
			public const int tv_totem_retry_mc_confirmation_otp = 2131296545;
			public const int id_5 = 2131296261;
			public const int tv_total_identity_request = 2131296546;
			public const int tv_total_validated_identity_request = 2131296547;
			public const int tv_untrusted_authentication = 2131296548;
			public const int tv_validated_identity_request_identification_reference_name = 2131296549;
			public const int tv_value_barcode_service_name = 2131296550;
			public const int tv_value_face_service_name = 2131296551;
			public const int txt_totem_card_id = 2131296552;
			public const int user_photo_container = 2131296553;
			public const int user_photo_notes_container = 2131296554;
			public const int user_photo_signature_container = 2131296555;
			public const int validation_login_error_code = 2131296557;
			public const int validation_login_error_description = 2131296556;
			public const int validation_login_error_source = 2131296558;
			public const int validation_login_user_id = 2131296559;
			public const int view_capture_info_container = 2131296560;
			public const int view_template_info_container = 2131296561;
			public const int vp_welcome_validated_identity_request_dots = 2131296562;
			public const int vp_welcome_validated_identity_request = 2131296563;
			public const int webviewActivate = 2131296564;
			public const int webview_mgalerts_confirmation_otp_detail_activate = 2131296565;
			public const int webview_mgalerts_confirmation_otp_detail_deny = 2131296566;
			public const int webview_totem_card = 2131296567;
			public const int webview_totem_email_cancellation_description = 2131296568;
			public const int webview_totem_email_confirmation_otp_description = 2131296569;
			public const int webview_totem_email_enrollment_otp_description = 2131296570;
			public const int webview_totem_image_manual_description = 2131296571;
			public const int webview_totem_mc_cancellation_otp_description = 2131296572;
			public const int webview_totem_mc_confirmation_otp_description = 2131296573;
			public const int webview_totem_mc_enrollment_otp_description = 2131296574;
			public const int webview_totem_mc_manual_description = 2131296575;
			public const int welcome_validated_identity_request = 2131296576;
			public const int welcome_validated_identity_request_back_button = 2131296577;
			public const int welcomeValidatedIdentityRequest = 2131296578;
			public const int welcome_validated_identity_request_back_button_img = 2131296580;
			public const int welcome_validated_identity_request_back_button_img_frame = 2131296581;
			public const int welcome_validated_identity_request_back_button_text = 2131296582;
			public const int welcomeValidatedIdentityRequest_title = 2131296583;
			public const int welcomeValidatedIdentityRequest_welcome = 2131296584;
			public const int welcome_validated_identity_request_button_container = 2131296579;
			public const int xamarinContainer = 2131296585;
			public const int yellow = 2131296586;
			public const int zoom = 2131296587;
			public const int id_334 = 2131296590;
			public const int id_335 = 2131296591;
			public const int id_336 = 2131296592;
			public const int id_332 = 2131296588;
			public const int id_333 = 2131296589;
			public const int id_337 = 2131296593;
			public const int id_338 = 2131296594;
			public const int id_339 = 2131296595;
			public const int id_6 = 2131296262;
			public const int id_340 = 2131296596;
			public const int id_341 = 2131296597;
			public const int id_342 = 2131296598;
			public const int id_343 = 2131296599;
			public const int id_344 = 2131296600;
			public const int id_345 = 2131296601;
			public const int id_346 = 2131296602;
			public const int id_347 = 2131296603;
			public const int id_348 = 2131296604;
			public const int id_349 = 2131296605;
			public const int id_350 = 2131296606;
			public const int id_351 = 2131296607;
			public const int id_352 = 2131296608;
			public const int id_353 = 2131296609;
			public const int id_354 = 2131296610;
			public const int id_355 = 2131296611;
			public const int id_356 = 2131296612;
			public const int id_357 = 2131296613;
			public const int id_358 = 2131296614;
			public const int id_359 = 2131296615;
			public const int id_360 = 2131296616;
			public const int id_361 = 2131296617;
			public const int id_362 = 2131296618;
			public const int id_363 = 2131296619;
			public const int id_364 = 2131296620;
			public const int id_365 = 2131296621;
			public const int id_366 = 2131296622;
			public const int id_367 = 2131296623;
			public const int id_368 = 2131296624;
			public const int id_369 = 2131296625;
			public const int id_370 = 2131296626;
			public const int id_371 = 2131296627;
			public const int id_372 = 2131296628;
			public const int id_373 = 2131296629;
			public const int id_374 = 2131296630;
			public const int id_375 = 2131296631;
			public const int id_376 = 2131296632;
			public const int id_377 = 2131296633;
			public const int id_381 = 2131296637;
			public const int id_378 = 2131296634;
			public const int id_379 = 2131296635;
			public const int id_380 = 2131296636;
			public const int id_382 = 2131296638;
			public const int id_383 = 2131296639;
			public const int id_384 = 2131296640;
			public const int id_385 = 2131296641;
			public const int id_386 = 2131296642;
			public const int id_387 = 2131296643;
			public const int id_388 = 2131296644;
			public const int id_389 = 2131296645;
			public const int id_390 = 2131296646;
			public const int id_391 = 2131296647;
			public const int id_392 = 2131296648;
			public const int id_393 = 2131296649;
			public const int id_395 = 2131296651;
			public const int id_396 = 2131296652;
			public const int id_394 = 2131296650;
			public const int id_397 = 2131296653;
			public const int id_398 = 2131296654;
			public const int id_399 = 2131296655;
			public const int id_400 = 2131296656;
			public const int id_7 = 2131296263;
			public const int id_401 = 2131296657;
			public const int id_402 = 2131296658;
			public const int id_403 = 2131296659;
			public const int id_404 = 2131296660;
			public const int id_8 = 2131296264;
			public const int id_9 = 2131296265;
			public const int id_10 = 2131296266;
			public const int id_405 = 2131296661;
			public const int id_406 = 2131296662;
			public const int id_407 = 2131296663;
			public const int id_408 = 2131296664;
			public const int id_409 = 2131296665;
			public const int id_410 = 2131296666;
			public const int id_411 = 2131296667;
			public const int id_412 = 2131296668;
			public const int id_413 = 2131296669;
			public const int id_414 = 2131296670;
			public const int id_415 = 2131296671;
			public const int id_416 = 2131296672;
			public const int id_417 = 2131296673;
			public const int id_418 = 2131296674;
			public const int id_419 = 2131296675;
			public const int id_420 = 2131296676;
			public const int id_421 = 2131296677;
			public const int id_422 = 2131296678;
			public const int id_423 = 2131296679;
			public const int id_424 = 2131296680;
			public const int id_425 = 2131296681;
			public const int id_426 = 2131296682;
			public const int id_427 = 2131296683;
			public const int id_428 = 2131296684;
			public const int id_429 = 2131296685;
			public const int id_430 = 2131296686;
			public const int id_431 = 2131296687;
			public const int id_432 = 2131296688;
			public const int id_433 = 2131296689;
			public const int id_434 = 2131296690;
			public const int id_435 = 2131296691;
			public const int id_436 = 2131296692;
			public const int id_437 = 2131296693;
			public const int id_438 = 2131296694;
			public const int id_439 = 2131296695;
			public const int id_440 = 2131296696;
			public const int id_11 = 2131296267;
			public const int id_441 = 2131296697;
			public const int id_442 = 2131296698;
			public const int id_443 = 2131296699;
			public const int id_444 = 2131296700;
			public const int id_445 = 2131296701;
			public const int id_446 = 2131296702;
			public const int id_447 = 2131296703;
			public const int id_448 = 2131296704;
			public const int id_449 = 2131296705;
			public const int id_450 = 2131296706;
			public const int id_451 = 2131296707;
			public const int id_452 = 2131296708;
			public const int id_453 = 2131296709;
			public const int id_454 = 2131296710;
			public const int id_455 = 2131296711;
			public const int id_456 = 2131296712;
			public const int id_457 = 2131296713;
			public const int id_458 = 2131296714;
			public const int id_459 = 2131296715;
			public const int id_460 = 2131296716;
			public const int id_461 = 2131296717;
			public const int id_469 = 2131296725;
			public const int id_470 = 2131296726;
			public const int id_471 = 2131296727;
			public const int id_472 = 2131296728;
			public const int id_473 = 2131296729;
			public const int id_474 = 2131296730;
			public const int id_462 = 2131296718;
			public const int id_463 = 2131296719;
			public const int id_464 = 2131296720;
			public const int id_465 = 2131296721;
			public const int id_466 = 2131296722;
			public const int id_467 = 2131296723;
			public const int id_468 = 2131296724;
			public const int id_475 = 2131296731;
			public const int id_476 = 2131296732;
			public const int id_477 = 2131296733;
			public const int id_478 = 2131296734;
			public const int id_479 = 2131296735;
			public const int id_480 = 2131296736;
			public const int id_481 = 2131296737;
			public const int id_482 = 2131296738;
			public const int id_12 = 2131296268;
			public const int item_touch_helper_previous_elevation = 2131296269;
			public const int id_483 = 2131296739;
			public const int id_484 = 2131296740;
			public const int id_485 = 2131296741;
			public const int id_486 = 2131296742;
			public const int id_487 = 2131296743;
			public const int id_488 = 2131296744;
			public const int id_489 = 2131296745;
			public const int id_490 = 2131296746;
			public const int id_491 = 2131296747;
			public const int id_492 = 2131296748;
			public const int id_493 = 2131296749;
			public const int id_494 = 2131296750;
			public const int id_495 = 2131296751;
			public const int id_496 = 2131296752;
			public const int id_497 = 2131296753;
			public const int id_498 = 2131296754;
			public const int id_499 = 2131296755;
			public const int id_500 = 2131296756;
			public const int id_501 = 2131296757;
			public const int id_502 = 2131296758;
			public const int id_503 = 2131296759;
			public const int id_504 = 2131296760;
			public const int id_505 = 2131296761;
			public const int id_506 = 2131296762;
			public const int id_508 = 2131296764;
			public const int id_507 = 2131296763;
			public const int id_509 = 2131296765;
			public const int id_510 = 2131296766;
			public const int id_511 = 2131296767;
			public const int id_512 = 2131296768;
			public const int id_513 = 2131296769;
			public const int id_514 = 2131296770;
			
			static IdResources()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private IdResources()
			{
			}
		}
		
		public class LayoutIdResources
		{
			
			public const int notification_action = 2131361792;
			public const int notification_action_tombstone = 2131361793;
			public const int notification_template_media_custom = 2131361794;
			public const int notification_template_part_chronometer = 2131361795;
			public const int notification_template_part_time = 2131361796;
			public const int toolbar = 2131361797;
			public const int totemhomebarcode = 2131361798;
			public const int totemhomeface = 2131361799;
			public const int totemhomeocr = 2131361800;
			public const int view_capture_info_widget = 2131361801;
			public const int view_managed = 2131361802;
			public const int view_template_info_widget = 2131361803;
			public const int xamarin_tabbed_layout = 2131361804;
			public const int xamarinscrollablelayout = 2131361805;
			public const int ZoomableImageView = 2131361806;
			public const int androidx_window_activity_scope = 2131361807;
			public const int custom_dialog = 2131361808;
			public const int float_not_identified = 2131361809;
			public const int float_not_operation = 2131361810;
			public const int id_watch_id_face = 2131361811;
			public const int id_watch_id_photo = 2131361812;
			public const int id_watch_id_seç = 2131361813;
			public const int video_recorder_preview = 2131361814;
			public const int xamarindialog = 2131361815;
			public const int xamarinflyoutpage = 2131361816;
			public const int xamarinflyoutpagenavigation = 2131361817;
			public const int xamarinflyoutpagetoolbarbutton = 2131361818;
			public const int xamarinnaviagtionbar = 2131361819;
			public const int xamarinnoNetworkPage = 2131361820;
			public const int yellow = 2131361821;
			
			static LayoutIdResources()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private LayoutIdResources()
			{
			}
		}
		
		public class ThemeIdResources
		{
			
			public const int main_menu = 2131427328;
			public const int menu_helper_totem_show_hide = 2131427329;
			public const int menu_onboarding = 2131427330;
			public const int navigationbarbasemenu = 2131427331;
			public const int navigationbarcloseonlymenu = 2131427332;
			public const int navigationbarmenu = 2131427333;
			public const int navigationbartextonlymenu = 2131427334;
			public const int xamarin_tabbedbottommenu = 2131427335;
			public const int xamarin_tabbedtopmenu = 2131427336;
			public const int custom_help_totem_menu = 2131427337;
			public const int menu_10 = 2131427338;
			
			static ThemeIdResources()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private ThemeIdResources()
			{
			}
		}
		
		public class DrawableIdResources
		{
			
			public const int drawable_0 = 2131492864;
			public const int drawable_1 = 2131492865;
			public const int drawable_2 = 2131492866;
			public const int drawable_3 = 2131492867;
			public const int drawable_4 = 2131492868;
			public const int drawable_5 = 2131492869;
			public const int drawable_6 = 2131492870;
			public const int drawable_7 = 2131492871;
			public const int drawable_8 = 2131492872;
			public const int drawable_9 = 2131492873;
			public const int drawable_10 = 2131492874;
			public const int drawable_11 = 2131492875;
			public const int drawable_12 = 2131492876;
			public const int drawable_13 = 2131492877;
			public const int drawable_14 = 2131492878;
			public const int drawable_15 = 2131492879;
			public const int drawable_16 = 2131492880;
			public const int drawable_17 = 2131492881;
			public const int drawable_18 = 2131492882;
			public const int drawable_19 = 2131492883;
			public const int drawable_20 = 2131492884;
			public const int drawable_21 = 2131492885;
			public const int drawable_22 = 2131492886;
			public const int drawable_23 = 2131492887;
			public const int drawable_24 = 2131492888;
			public const int drawable_25 = 2131492889;
			public const int drawable_26 = 2131492890;
			public const int drawable_27 = 2131492891;
			public const int drawable_28 = 2131492892;
			public const int drawable_29 = 2131492893;
			public const int drawable_30 = 2131492894;
			public const int drawable_31 = 2131492895;
			public const int drawable_32 = 2131492896;
			public const int drawable_33 = 2131492897;
			public const int drawable_34 = 2131492898;
			public const int drawable_35 = 2131492899;
			public const int drawable_36 = 2131492900;
			public const int drawable_37 = 2131492901;
			public const int drawable_38 = 2131492902;
			public const int drawable_39 = 2131492903;
			public const int drawable_40 = 2131492904;
			public const int drawable_41 = 2131492905;
			public const int drawable_42 = 2131492906;
			public const int drawable_43 = 2131492907;
			public const int drawable_44 = 2131492908;
			public const int drawable_45 = 2131492909;
			public const int drawable_46 = 2131492910;
			public const int drawable_47 = 2131492911;
			public const int drawable_48 = 2131492912;
			public const int drawable_49 = 2131492913;
			public const int drawable_50 = 2131492914;
			public const int drawable_51 = 2131492915;
			public const int drawable_52 = 2131492916;
			public const int drawable_53 = 2131492917;
			public const int drawable_54 = 2131492918;
			public const int drawable_59 = 2131492923;
			public const int drawable_60 = 2131492924;
			public const int drawable_55 = 2131492919;
			public const int drawable_56 = 2131492920;
			public const int drawable_57 = 2131492921;
			public const int drawable_58 = 2131492922;
			public const int drawable_61 = 2131492925;
			public const int drawable_62 = 2131492926;
			public const int drawable_65 = 2131492929;
			public const int drawable_66 = 2131492930;
			public const int drawable_67 = 2131492931;
			public const int drawable_63 = 2131492927;
			public const int drawable_64 = 2131492928;
			public const int drawable_68 = 2131492932;
			public const int drawable_69 = 2131492933;
			public const int drawable_70 = 2131492934;
			public const int drawable_71 = 2131492935;
			public const int drawable_72 = 2131492936;
			public const int drawable_73 = 2131492937;
			public const int drawable_74 = 2131492938;
			public const int drawable_76 = 2131492940;
			public const int drawable_75 = 2131492939;
			public const int drawable_77 = 2131492941;
			public const int drawable_78 = 2131492942;
			public const int drawable_81 = 2131492945;
			public const int drawable_79 = 2131492943;
			public const int drawable_80 = 2131492944;
			public const int drawable_82 = 2131492946;
			public const int drawable_83 = 2131492947;
			public const int drawable_84 = 2131492948;
			public const int drawable_85 = 2131492949;
			public const int drawable_86 = 2131492950;
			public const int drawable_87 = 2131492951;
			public const int drawable_88 = 2131492952;
			public const int drawable_89 = 2131492953;
			public const int drawable_90 = 2131492954;
			public const int drawable_91 = 2131492955;
			public const int drawable_92 = 2131492956;
			public const int drawable_93 = 2131492957;
			public const int drawable_94 = 2131492958;
			public const int drawable_95 = 2131492959;
			public const int drawable_96 = 2131492960;
			public const int drawable_97 = 2131492961;
			public const int drawable_113 = 2131492977;
			public const int drawable_114 = 2131492978;
			public const int drawable_115 = 2131492979;
			public const int drawable_116 = 2131492980;
			public const int drawable_117 = 2131492981;
			public const int drawable_118 = 2131492982;
			public const int drawable_98 = 2131492962;
			public const int drawable_99 = 2131492963;
			public const int drawable_100 = 2131492964;
			public const int drawable_101 = 2131492965;
			public const int drawable_102 = 2131492966;
			public const int drawable_103 = 2131492967;
			public const int drawable_104 = 2131492968;
			public const int drawable_105 = 2131492969;
			public const int drawable_106 = 2131492970;
			public const int drawable_107 = 2131492971;
			public const int drawable_108 = 2131492972;
			public const int drawable_109 = 2131492973;
			public const int drawable_110 = 2131492974;
			public const int drawable_111 = 2131492975;
			public const int drawable_112 = 2131492976;
			public const int drawable_119 = 2131492983;
			public const int drawable_120 = 2131492984;
			public const int drawable_121 = 2131492985;
			public const int drawable_122 = 2131492986;
			public const int drawable_123 = 2131492987;
			public const int drawable_124 = 2131492988;
			public const int drawable_125 = 2131492989;
			public const int drawable_126 = 2131492990;
			public const int drawable_127 = 2131492991;
			public const int drawable_128 = 2131492992;
			public const int drawable_129 = 2131492993;
			public const int drawable_130 = 2131492994;
			public const int drawable_131 = 2131492995;
			public const int drawable_132 = 2131492996;
			public const int drawable_133 = 2131492997;
			public const int drawable_134 = 2131492998;
			public const int drawable_135 = 2131492999;
			public const int drawable_136 = 2131493000;
			public const int drawable_137 = 2131493001;
			public const int drawable_138 = 2131493002;
			public const int drawable_139 = 2131493003;
			public const int drawable_140 = 2131493004;
			public const int drawable_141 = 2131493005;
			public const int drawable_142 = 2131493006;
			public const int drawable_143 = 2131493007;
			public const int drawable_144 = 2131493008;
			public const int drawable_145 = 2131493009;
			public const int drawable_146 = 2131493010;
			public const int drawable_147 = 2131493011;
			public const int drawable_148 = 2131493012;
			public const int drawable_149 = 2131493013;
			public const int drawable_150 = 2131493014;
			public const int drawable_151 = 2131493015;
			public const int drawable_156 = 2131493020;
			public const int drawable_152 = 2131493016;
			public const int drawable_153 = 2131493017;
			public const int drawable_154 = 2131493018;
			public const int drawable_155 = 2131493019;
			public const int drawable_157 = 2131493021;
			
			static DrawableIdResources()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private DrawableIdResources()
			{
			}
		}
		
		public class StringIdResources
		{
			
			public const int string_2 = 2131558402;
			public const int string_0 = 2131558400;
			public const int string_1 = 2131558401;
			public const int string_3 = 2131558403;
			public const int string_4 = 2131558404;
			public const int string_5 = 2131558405;
			public const int string_6 = 2131558406;
			public const int string_7 = 2131558407;
			
			static StringIdResources()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private StringIdResources()
			{
			}
		}
		
		public class DimensionIdResources
		{
			
			public const int ic_launcher_foreground = 2131623936;
			
			static DimensionIdResources()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private DimensionIdResources()
			{
			}
		}
	}
}
#pragma warning restore 1591
