// Stands in for _Microsoft.Android.Resource.Designer, the assembly the Android build generates from the app's res/
// folder (not shipped): the ids of the resources the app names, distinct within each kind. OBSARIOTheme_Base is the
// theme's attribute list, long enough for the raw attribute indices the code reads (up to 51).
namespace _Microsoft.Android.Resource.Designer
{
    public partial class ResourceConstant
    {
        public partial class Animation
        {
            /// <summary>
            /// Android packs a resource id as a package byte, a type byte and a 16-bit entry
            /// number, and 0x7f is the app's own package. Each kind in this file has its own high
            /// half (0x7f01 animations, 0x7f08 drawables, 0x7f0a view ids, 0x7f0d layouts, 0x7f0f
            /// menus, 0x7f13 strings, 0x7f14 styles, 0x7f04 theme attributes). So an id of one kind
            /// never equals an id of another kind, even where the low halves match, as with flip_in
            /// and Hand (both entry 0x0001).
            /// </summary>
            public const int flip_in = 0x7f010001;
            /// <summary>
            /// flip_out (0x7f010002) and flip_in are separate resources. Code that runs a flip with
            /// an entering and a leaving view passes both ids, and swapping them plays each
            /// animation on the other view.
            /// </summary>
            public const int flip_out = 0x7f010002;
            /// <summary>
            /// The four slide ids run 0x7f010003 to 0x7f010006 in alphabetical order of their
            /// names. Each in/out and left/right combination is its own resource, and the pairing
            /// is by name only.
            /// </summary>
            public const int slide_in_left = 0x7f010003;
            public const int slide_in_right = 0x7f010004;
            public const int slide_out_left = 0x7f010005;
            public const int slide_out_right = 0x7f010006;
        }

        public partial class Drawable
        {
            /// <summary>
            /// Drawable ids start at 0x7f080001 and count up by one through 0x7f08000f, 15 images
            /// in all. Hand is the one name starting with a capital, and it is used exactly as
            /// written.
            /// </summary>
            public const int Hand = 0x7f080001;
            public const int anim_write_sign_icon = 0x7f080002;
            /// <summary>
            /// bmp_ocr_add and the four image_help_ocr_* drawables below are distinct images. The
            /// help drawables sit at 0x7f080005 to 0x7f080008 and pair by name with the
            /// imageHelpOCR* view ids in the Id class.
            /// </summary>
            public const int bmp_ocr_add = 0x7f080003;
            public const int ic_stat_name = 0x7f080004;
            public const int image_help_ocr_help = 0x7f080005;
            public const int image_help_ocr_resize = 0x7f080006;
            public const int image_help_ocr_sight = 0x7f080007;
            public const int image_help_ocr_square = 0x7f080008;
            /// <summary>
            /// Six card-status drawables take consecutive entries 0x09 to 0x0e, in alphabetical
            /// order of the status word (activated, closed, created, expired, ordered, suspended).
            /// Choosing one from a status value has to map each status to its own constant, since
            /// nothing in this file ties the order to any status enumeration.
            /// </summary>
            public const int issue_card_status_activated = 0x7f080009;
            public const int issue_card_status_closed = 0x7f08000a;
            public const int issue_card_status_created = 0x7f08000b;
            public const int issue_card_status_expired = 0x7f08000c;
            public const int issue_card_status_ordered = 0x7f08000d;
            public const int issue_card_status_suspended = 0x7f08000e;
            /// <summary>
            /// scan_login_help is the last drawable at entry 0x0f. The next drawable would take
            /// 0x7f080010 to keep the kind's ids distinct.
            /// </summary>
            public const int scan_login_help = 0x7f08000f;
        }

        public partial class Id
        {
            /// <summary>
            /// View ids run without gaps from 0x7f0a0001 to 0x7f0a00d3, 211 ids in all. Each one is
            /// what a view lookup by id takes, and a layout holding a view with that id is what
            /// makes the lookup succeed.
            /// </summary>
            public const int AmountLayout = 0x7f0a0001;
            public const int AmountUpdatedLayout = 0x7f0a0002;
            public const int CommentLayout = 0x7f0a0003;
            public const int CommentUpdatedLayout = 0x7f0a0004;
            /// <summary>
            /// Content (0x7f0a0005) and content (0x7f0a003e) differ only in case. They are two
            /// separate ids, so a lookup with the wrong one finds a different view or none at all.
            /// </summary>
            public const int Content = 0x7f0a0005;
            public const int MissionOrderExpensesLinkerView_List = 0x7f0a0006;
            public const int MissionOrderLinkDrawerView_LinkRequired = 0x7f0a0007;
            public const int MissionOrderLinkDrawerView_OpenLinkerButton = 0x7f0a0008;
            public const int MissionOrderLinkDrawerView_PreApprovedByInfo = 0x7f0a0009;
            public const int MissionOrderLinkDrawerView_PreApprovedByLabel = 0x7f0a000a;
            public const int MissionOrderLinkDrawerView_PreApprovedByValue = 0x7f0a000b;
            public const int MissionOrderLinkDrawerView_RemoveLinkerButton = 0x7f0a000c;
            public const int TextView_splashscreen_version = 0x7f0a000d;
            /// <summary>
            /// The ValidateAdvancePaymentRequest_* ids come in pairs for the original and the
            /// updated amount or comment, plus a currency and a disabled variant. They sit beside
            /// the AmountLayout, AmountUpdatedLayout, CommentLayout and CommentUpdatedLayout ids
            /// above, which are separate ids.
            /// </summary>
            public const int ValidateAdvancePaymentRequest_Amount = 0x7f0a000e;
            public const int ValidateAdvancePaymentRequest_AmountUpdated = 0x7f0a000f;
            public const int ValidateAdvancePaymentRequest_AmountUpdated_Currency = 0x7f0a0010;
            public const int ValidateAdvancePaymentRequest_Amount_Currency = 0x7f0a0011;
            public const int ValidateAdvancePaymentRequest_Amount_Disabled = 0x7f0a0012;
            public const int ValidateAdvancePaymentRequest_Comment = 0x7f0a0013;
            public const int ValidateAdvancePaymentRequest_CommentUpdated = 0x7f0a0014;
            public const int ValidateAdvancePaymentRequest_Comment_Disabled = 0x7f0a0015;
            public const int actionFab = 0x7f0a0016;
            /// <summary>
            /// The action_* ids, 0x7f0a0017 to 0x7f0a0026, are item ids. A menu selection handler
            /// compares the chosen item's id against them, so each must be unique among the items
            /// of any one menu.
            /// </summary>
            public const int action_add = 0x7f0a0017;
            public const int action_delete = 0x7f0a0018;
            public const int action_deleteValidation = 0x7f0a0019;
            public const int action_export = 0x7f0a001a;
            public const int action_export_mail = 0x7f0a001b;
            public const int action_export_rebillable = 0x7f0a001c;
            public const int action_export_xls = 0x7f0a001d;
            /// <summary>
            /// The three action_popup_report_list_* ids carry the same prefix as the
            /// popup_report_list menu id in the Menu class. Those are different kinds with
            /// different ids (0x7f0a001e against 0x7f0f000b).
            /// </summary>
            public const int action_popup_report_list_delete = 0x7f0a001e;
            public const int action_popup_report_list_export = 0x7f0a001f;
            public const int action_popup_report_list_new_expense = 0x7f0a0020;
            public const int action_preview = 0x7f0a0021;
            public const int action_save = 0x7f0a0022;
            public const int action_save_language = 0x7f0a0023;
            public const int action_search = 0x7f0a0024;
            public const int action_settings = 0x7f0a0025;
            public const int action_validate = 0x7f0a0026;
            public const int av = 0x7f0a0027;
            public const int avatar = 0x7f0a0028;
            public const int btnLogin = 0x7f0a0029;
            public const int btnMoreCategories = 0x7f0a002a;
            public const int btnNewAccount = 0x7f0a002b;
            public const int buttonAction = 0x7f0a002c;
            public const int buttonApprove = 0x7f0a002d;
            public const int buttonCameraCapture = 0x7f0a002e;
            public const int buttonIgnore = 0x7f0a002f;
            public const int buttonMyProCounter = 0x7f0a0030;
            public const int buttonNext = 0x7f0a0031;
            public const int button_login = 0x7f0a0032;
            public const int button_try = 0x7f0a0033;
            public const int canceledMessage = 0x7f0a0034;
            public const int cardLinkedTransactionInfo = 0x7f0a0035;
            public const int cardTransactionDate = 0x7f0a0036;
            public const int cardTransactionDeleteButton = 0x7f0a0037;
            public const int cardTransactionOriginalAmount = 0x7f0a0038;
            public const int cardTransactionSelectButton = 0x7f0a0039;
            public const int cardTransactionTitle = 0x7f0a003a;
            /// <summary>
            /// cardTransactonMerchantInfo is used with this exact spelling. A lookup written with
            /// another spelling of the name does not compile against this class.
            /// </summary>
            public const int cardTransactonMerchantInfo = 0x7f0a003b;
            public const int cardUnlinkedTransactionInfo = 0x7f0a003c;
            public const int comment = 0x7f0a003d;
            public const int content = 0x7f0a003e;
            public const int content_frame = 0x7f0a003f;
            public const int controlAddClient = 0x7f0a0040;
            public const int controlAddon = 0x7f0a0041;
            public const int controlCheckbox = 0x7f0a0042;
            public const int controlClientPractitionerGuestCount = 0x7f0a0043;
            public const int controlDefinedValueSelection = 0x7f0a0044;
            public const int controlTitle = 0x7f0a0045;
            public const int controlValue = 0x7f0a0046;
            public const int crossed_circle_green = 0x7f0a0047;
            public const int cvMain = 0x7f0a0048;
            /// <summary>
            /// The dailyAllowance* view ids take consecutive entries 0x49 to 0x53. The two
            /// dailyAllowanceFieldsCaluculated* ids keep their spelling as written, and by-day and
            /// by-time are separate views with separate ids.
            /// </summary>
            public const int dailyAllowanceAmount = 0x7f0a0049;
            public const int dailyAllowanceDate = 0x7f0a004a;
            public const int dailyAllowanceFieldsCaluculatedByDay = 0x7f0a004b;
            public const int dailyAllowanceFieldsCaluculatedByTime = 0x7f0a004c;
            public const int dailyAllowancePerDiemAppliedRate = 0x7f0a004d;
            public const int dailyAllowancePerDiemCity = 0x7f0a004e;
            public const int dailyAllowancePerDiemContent = 0x7f0a004f;
            public const int dailyAllowancePerDiemDescription = 0x7f0a0050;
            public const int dailyAllowancePerDiemDestination = 0x7f0a0051;
            public const int dailyAllowancePerHourContent = 0x7f0a0052;
            public const int dailyAllowanceResultPerDiemText = 0x7f0a0053;
            public const int drawerMain = 0x7f0a0054;
            public const int edit = 0x7f0a0055;
            /// <summary>
            /// Each edt_*_requested_limit id (daily, monthly, transaction, weekly) differs from the
            /// matching txt_*_requested_limit id further down, for example edt_daily 0x7f0a0056
            /// against txt_daily 0x7f0a00c5. Code that reads the typed value and code that shows
            /// the value work on different views.
            /// </summary>
            public const int edt_daily_requested_limit = 0x7f0a0056;
            public const int edt_message = 0x7f0a0057;
            public const int edt_monthly_requested_limit = 0x7f0a0058;
            public const int edt_transaction_requested_limit = 0x7f0a0059;
            public const int edt_weekly_requested_limit = 0x7f0a005a;
            public const int email = 0x7f0a005b;
            public const int emptyViewArm = 0x7f0a005c;
            public const int emptyViewArrow = 0x7f0a005d;
            public const int empty_list = 0x7f0a005e;
            public const int expandableListView = 0x7f0a005f;
            public const int feature_1 = 0x7f0a0060;
            public const int iconSyncIndicator = 0x7f0a0061;
            public const int imageAuto = 0x7f0a0062;
            public const int imageHelpOCRHelp = 0x7f0a0063;
            public const int imageHelpOCRResize = 0x7f0a0064;
            public const int imageHelpOCRSight = 0x7f0a0065;
            public const int imageHelpOCRSquare = 0x7f0a0066;
            public const int imageHelpScanResize = 0x7f0a0067;
            public const int img_triangle_toolbar = 0x7f0a0068;
            public const int issued_card_reveal_pan_back_click_label = 0x7f0a0069;
            public const int issued_card_reveal_pan_back_hide_pan_label = 0x7f0a006a;
            public const int issued_card_reveal_pan_back_layout = 0x7f0a006b;
            public const int issued_card_reveal_pan_front_layout = 0x7f0a006c;
            public const int item_content = 0x7f0a006d;
            public const int iv_report_list_tuto_arm = 0x7f0a006e;
            public const int layoutButtonValidOrApproval = 0x7f0a006f;
            public const int li_message = 0x7f0a0070;
            public const int list_empty_text = 0x7f0a0071;
            public const int ll_general_infos = 0x7f0a0072;
            public const int login_scroll = 0x7f0a0073;
            public const int logo = 0x7f0a0074;
            public const int main_content = 0x7f0a0075;
            public const int main_layout = 0x7f0a0076;
            public const int menuReject = 0x7f0a0077;
            public const int message = 0x7f0a0078;
            /// <summary>
            /// The six MFA digit ids are consecutive in this listing, so digit n has id 0x7f0a0078
            /// + n, giving 0x7f0a0079 for digit 1 and 0x7f0a007e for digit 6. That arithmetic holds
            /// only for these constants, and naming each constant keeps code correct if the
            /// numbering changes.
            /// </summary>
            public const int mfa_digit_1 = 0x7f0a0079;
            public const int mfa_digit_2 = 0x7f0a007a;
            public const int mfa_digit_3 = 0x7f0a007b;
            public const int mfa_digit_4 = 0x7f0a007c;
            public const int mfa_digit_5 = 0x7f0a007d;
            public const int mfa_digit_6 = 0x7f0a007e;
            public const int mobile = 0x7f0a007f;
            public const int my_cards_blink_btn = 0x7f0a0080;
            public const int my_cards_config_auth_btn = 0x7f0a0081;
            public const int my_cards_form_cancel_btn_view = 0x7f0a0082;
            /// <summary>
            /// The my_cards_issued_card_* ids split into front and back groups, each with its own
            /// constraint layout id. A view is found through the side that contains it, so the back
            /// CVV is looked up through the back group.
            /// </summary>
            public const int my_cards_issued_card_back_constraint_layout = 0x7f0a0083;
            public const int my_cards_issued_card_back_cvv = 0x7f0a0084;
            public const int my_cards_issued_card_back_cvv_issuer_slogan = 0x7f0a0085;
            public const int my_cards_issued_card_back_cvv_label = 0x7f0a0086;
            public const int my_cards_issued_card_back_expiry_label = 0x7f0a0087;
            public const int my_cards_issued_card_back_iin = 0x7f0a0088;
            public const int my_cards_issued_card_back_issuer_slogan = 0x7f0a0089;
            public const int my_cards_issued_card_back_pan = 0x7f0a008a;
            public const int my_cards_issued_card_display_name_tv = 0x7f0a008b;
            public const int my_cards_issued_card_external_warning_label = 0x7f0a008c;
            public const int my_cards_issued_card_front_constraint_layout = 0x7f0a008d;
            public const int my_cards_issued_card_front_expiry = 0x7f0a008e;
            public const int my_cards_issued_card_front_expiry_label = 0x7f0a008f;
            public const int my_cards_issued_card_front_issuer_slogan = 0x7f0a0090;
            public const int my_cards_page = 0x7f0a0091;
            public const int my_cards_pin_btn = 0x7f0a0092;
            public const int my_cards_resume_btn = 0x7f0a0093;
            public const int my_cards_see_last_transactions_btn = 0x7f0a0094;
            public const int my_cards_set_limits_btn = 0x7f0a0095;
            public const int my_cards_suspend_btn = 0x7f0a0096;
            public const int navigationButtonContainer = 0x7f0a0097;
            public const int new_expense_bottom_sheet_layout = 0x7f0a0098;
            public const int next_button = 0x7f0a0099;
            public const int ocr_complete_view = 0x7f0a009a;
            public const int ocr_scanner = 0x7f0a009b;
            public const int pBar = 0x7f0a009c;
            public const int pager = 0x7f0a009d;
            public const int phone_card_view = 0x7f0a009e;
            public const int pn_maj = 0x7f0a009f;
            public const int progressBar = 0x7f0a00a0;
            public const int rb_all_transac = 0x7f0a00a1;
            public const int rb_latest_not_justified = 0x7f0a00a2;
            public const int rb_search = 0x7f0a00a3;
            /// <summary>
            /// recyclerView (0x7f0a00a4) and recycler_view (0x7f0a00a5) are separate ids, and the
            /// same holds for syncIndicator and syncindicator below. A layout using one name is not
            /// found through the other.
            /// </summary>
            public const int recyclerView = 0x7f0a00a4;
            public const int recycler_view = 0x7f0a00a5;
            public const int refresher = 0x7f0a00a6;
            public const int reportEditDailyExpenseIKValue = 0x7f0a00a7;
            public const int root_container = 0x7f0a00a8;
            public const int root_waiting_ocr = 0x7f0a00a9;
            public const int rv_transactions = 0x7f0a00aa;
            public const int slideShow = 0x7f0a00ab;
            public const int sp_card_filter = 0x7f0a00ac;
            public const int sp_period_filter = 0x7f0a00ad;
            public const int swipe_layout = 0x7f0a00ae;
            /// <summary>
            /// syncIndicator (0x7f0a00af) and syncindicator (0x7f0a00b0) differ only in case, and
            /// each is a separate id.
            /// </summary>
            public const int syncIndicator = 0x7f0a00af;
            public const int syncindicator = 0x7f0a00b0;
            public const int tablayout = 0x7f0a00b1;
            public const int textNoPayement = 0x7f0a00b2;
            public const int text_code_info = 0x7f0a00b3;
            public const int text_instruction = 0x7f0a00b4;
            public const int text_title = 0x7f0a00b5;
            public const int title = 0x7f0a00b6;
            public const int toolbarButtonAdd = 0x7f0a00b7;
            public const int toolbarButtonDelete = 0x7f0a00b8;
            public const int toolbarButtonFilter = 0x7f0a00b9;
            public const int toolbarButtonOrder = 0x7f0a00ba;
            public const int toolbarButtonSendExcel = 0x7f0a00bb;
            public const int toolbarButtonSendExcelBy = 0x7f0a00bc;
            public const int toolbarButtonSendExpenseReport = 0x7f0a00bd;
            public const int toolbarButtonSendPdf = 0x7f0a00be;
            public const int toolbarButtonSendPdfBy = 0x7f0a00bf;
            public const int toolbarSearch = 0x7f0a00c0;
            public const int toolbar_effect = 0x7f0a00c1;
            public const int tv_report_list_tuto_line3 = 0x7f0a00c2;
            /// <summary>
            /// The limit text ids cover four periods (daily, monthly, transaction, weekly) times
            /// three values (current, initial, requested). That gives twelve consecutive ids,
            /// 0x7f0a00c3 to 0x7f0a00ce, grouped by period and then by value in alphabetical order.
            /// </summary>
            public const int txt_daily_current_limit = 0x7f0a00c3;
            public const int txt_daily_initial_limit = 0x7f0a00c4;
            public const int txt_daily_requested_limit = 0x7f0a00c5;
            public const int txt_monthly_current_limit = 0x7f0a00c6;
            public const int txt_monthly_initial_limit = 0x7f0a00c7;
            public const int txt_monthly_requested_limit = 0x7f0a00c8;
            public const int txt_transaction_current_limit = 0x7f0a00c9;
            public const int txt_transaction_initial_limit = 0x7f0a00ca;
            public const int txt_transaction_requested_limit = 0x7f0a00cb;
            public const int txt_weekly_current_limit = 0x7f0a00cc;
            public const int txt_weekly_initial_limit = 0x7f0a00cd;
            public const int txt_weekly_requested_limit = 0x7f0a00ce;
            public const int userAvatar = 0x7f0a00cf;
            public const int view_spacer = 0x7f0a00d0;
            public const int viewpager = 0x7f0a00d1;
            /// <summary>
            /// toolbar and place_search come after viewpager and out of alphabetical order, taking
            /// entries 0xd2 and 0xd3. Numbers follow the order of this listing, so a new view id
            /// takes the next free entry, here 0x7f0a00d4.
            /// </summary>
            public const int toolbar = 0x7f0a00d2;
            public const int place_search = 0x7f0a00d3;
        }

        public partial class Layout
        {
            /// <summary>
            /// Layout ids run from 0x7f0d0001 to 0x7f0d006d, 109 layouts. Each is the id passed
            /// when a view is inflated or set as content, and no layout id equals a view id of the
            /// Id class.
            /// </summary>
            public const int DailyAllowanceResultView = 0x7f0d0001;
            public const int ExchangeRateEditView = 0x7f0d0002;
            /// <summary>
            /// View_MissionOrderExpensesLinker, View_MissionOrderLinkDrawer and
            /// View_MissionOrderLinker are three layouts. Their view ids with the same
            /// MissionOrder* stems live in the Id class under 0x7f0a.
            /// </summary>
            public const int View_MissionOrderExpensesLinker = 0x7f0d0003;
            public const int View_MissionOrderLinkDrawer = 0x7f0d0004;
            public const int View_MissionOrderLinker = 0x7f0d0005;
            public const int activity_limits_request_approval = 0x7f0d0006;
            public const int activity_mycard_activate_auth = 0x7f0d0007;
            public const int activity_mycard_activate_physical = 0x7f0d0008;
            public const int activity_mycard_chooser = 0x7f0d0009;
            public const int activity_mycard_increase_limits = 0x7f0d000a;
            public const int activity_report_advancepaymentrequest = 0x7f0d000b;
            public const int activity_splashscreen = 0x7f0d000c;
            public const int cardTransactionLinker = 0x7f0d000d;
            public const int cardTransactionLinkerView = 0x7f0d000e;
            public const int categoryChooserFooterView = 0x7f0d000f;
            public const int categoryChooserView = 0x7f0d0010;
            public const int cell_drawer = 0x7f0d0011;
            public const int contact_support_view = 0x7f0d0012;
            public const int controlFormAmountWithAddon = 0x7f0d0013;
            public const int controlFormClient = 0x7f0d0014;
            public const int controlFormDropdown = 0x7f0d0015;
            public const int controlFormInputDate = 0x7f0d0016;
            public const int controlFormInputDecimal = 0x7f0d0017;
            public const int controlFormInputNumeric = 0x7f0d0018;
            public const int controlFormInputSwitch = 0x7f0d0019;
            public const int controlFormInputText = 0x7f0d001a;
            public const int controlFormInputTime = 0x7f0d001b;
            public const int controlFormInternalGuest = 0x7f0d001c;
            public const int controlFormLabel = 0x7f0d001d;
            public const int controlFormPredefinedListDropdown = 0x7f0d001e;
            public const int fragment_limits_list = 0x7f0d001f;
            public const int fragment_my_cards = 0x7f0d0020;
            public const int fragment_myaccount = 0x7f0d0021;
            public const int fragment_mycard_transactions = 0x7f0d0022;
            public const int fragment_report_list = 0x7f0d0023;
            public const int fragment_settings = 0x7f0d0024;
            public const int login_view = 0x7f0d0025;
            public const int my_cards_page_item = 0x7f0d0026;
            public const int ocr_help_view = 0x7f0d0027;
            public const int ocr_waiting_view = 0x7f0d0028;
            public const int scan_qrcode_view = 0x7f0d0029;
            public const int send_mail_dialog = 0x7f0d002a;
            public const int showcase_expense_pending = 0x7f0d002b;
            public const int showcase_export = 0x7f0d002c;
            public const int showcase_export_return = 0x7f0d002d;
            public const int showcase_mail = 0x7f0d002e;
            public const int sync_indicator = 0x7f0d002f;
            public const int sync_report_view = 0x7f0d0030;
            public const int sync_report_view_items_header = 0x7f0d0031;
            /// <summary>
            /// view_activity_main and the other view_* names are layout ids only. A view inside one
            /// is still reached through the Id class, for example drawerMain (0x7f0a0054), not
            /// through these constants.
            /// </summary>
            public const int view_activity_main = 0x7f0d0032;
            public const int view_axevaleur_edit_new = 0x7f0d0033;
            public const int view_axevaleur_list_new = 0x7f0d0034;
            public const int view_client_edit_new = 0x7f0d0035;
            public const int view_client_list_new = 0x7f0d0036;
            public const int view_mfa_authentication = 0x7f0d0037;
            public const int view_mfa_code = 0x7f0d0038;
            public const int view_payment_method_edit_new = 0x7f0d0039;
            public const int view_received_payment = 0x7f0d003a;
            public const int view_report_edit_new = 0x7f0d003b;
            public const int view_showcase_tuto_reports = 0x7f0d003c;
            public const int view_tutorial_notificationsetting_hand_gesture = 0x7f0d003d;
            public const int welcome_view = 0x7f0d003e;
            public const int welcome_view_features_picture = 0x7f0d003f;
            public const int welcome_view_start = 0x7f0d0040;
            /// <summary>
            /// From view_expense_edit onward the names are no longer alphabetical, but the entries
            /// keep counting from 0x41 to 0x6d. A new layout takes 0x7f0d006e, whatever its name.
            /// </summary>
            public const int view_expense_edit = 0x7f0d0041;
            public const int fragment_validation = 0x7f0d0042;
            public const int fragment_vehicle_list = 0x7f0d0043;
            public const int view_fragment_as_activity = 0x7f0d0044;
            public const int fragment_place_search = 0x7f0d0045;
            public const int welcome_view_features_synchro = 0x7f0d0046;
            public const int welcome_view_customize = 0x7f0d0047;
            public const int view_axe_valeur_select_list = 0x7f0d0048;
            public const int view_bank_reconsiliation = 0x7f0d0049;
            public const int view_card_transaction_payment_method_list = 0x7f0d004a;
            public const int view_client_select_list = 0x7f0d004b;
            public const int view_currency_chooser = 0x7f0d004c;
            /// <summary>
            /// The daily allowance screens use six separate layouts: selection, expense edit,
            /// single day, many days, analytics and, at 0x7f0d006d, result.
            /// DailyAllowanceResultView (0x7f0d0001) is a different layout from
            /// view_daily_allowance_expense_edit_result.
            /// </summary>
            public const int view_daily_allowance_selection = 0x7f0d004d;
            public const int view_daily_allowance_expense_edit = 0x7f0d004e;
            public const int view_daily_allowance_expense_edit_day = 0x7f0d004f;
            public const int view_daily_allowance_expense_edit_many_days = 0x7f0d0050;
            public const int view_daily_allowance_expense_edit_analytics = 0x7f0d0051;
            public const int view_fav_trip_edit = 0x7f0d0052;
            public const int view_internal_guest_edit = 0x7f0d0053;
            public const int view_internal_guest_select_list = 0x7f0d0054;
            public const int view_internal_mail_chat = 0x7f0d0055;
            public const int view_manager_list = 0x7f0d0056;
            public const int view_my_card_activate = 0x7f0d0057;
            public const int view_my_card_transactions_detail = 0x7f0d0058;
            public const int view_payment_method_select_list = 0x7f0d0059;
            public const int view_receipt_list = 0x7f0d005a;
            public const int view_receipt_viewer = 0x7f0d005b;
            public const int view_report_advance_payment_affectation = 0x7f0d005c;
            public const int view_taxe_edit = 0x7f0d005d;
            public const int view_taxe_calculator = 0x7f0d005e;
            public const int view_transfer_expense_report = 0x7f0d005f;
            public const int view_validation_expense_list = 0x7f0d0060;
            public const int view_validation_expense_list_filter = 0x7f0d0061;
            public const int view_validation_expense_refusal = 0x7f0d0062;
            public const int view_vehicle_edit = 0x7f0d0063;
            public const int view_vehicle_select_list = 0x7f0d0064;
            public const int view_vehicle_document_list = 0x7f0d0065;
            public const int view_vehicle_document_viewer = 0x7f0d0066;
            public const int view_wizard = 0x7f0d0067;
            public const int fragment_about = 0x7f0d0068;
            public const int fragment_fav_trip_list = 0x7f0d0069;
            public const int fragment_internal_mail_list = 0x7f0d006a;
            public const int view_payment_method_list_new = 0x7f0d006b;
            public const int view_map = 0x7f0d006c;
            public const int view_daily_allowance_expense_edit_result = 0x7f0d006d;
        }

        public partial class Menu
        {
            /// <summary>
            /// Menu ids run 0x7f0f0001 to 0x7f0f000c, twelve menus. menu_report and
            /// menu_report_no_mail are separate resources, so inflating one or the other is how the
            /// two variants are chosen.
            /// </summary>
            public const int addAndSearchMenu = 0x7f0f0001;
            public const int fragment_validationinfo = 0x7f0f0002;
            public const int main_menu_empty = 0x7f0f0003;
            public const int menu_axevaleur = 0x7f0f0004;
            public const int menu_axevaleur_list = 0x7f0f0005;
            public const int menu_card3ds_activate = 0x7f0f0006;
            public const int menu_card_limits_request = 0x7f0f0007;
            public const int menu_report = 0x7f0f0008;
            public const int menu_report_no_mail = 0x7f0f0009;
            public const int menu_search = 0x7f0f000a;
            /// <summary>
            /// popup_report_list is a menu resource. The ids of its items are the
            /// action_popup_report_list_* view ids, which carry the 0x7f0a prefix rather than this
            /// menu's 0x7f0f.
            /// </summary>
            public const int popup_report_list = 0x7f0f000b;
            public const int searchVendorMenu = 0x7f0f000c;
        }

        public partial class String
        {
            /// <summary>
            /// String ids run 0x7f130001 to 0x7f130011, seventeen strings. Each constant is only an
            /// id: the text comes from Android's resource lookup at runtime, which picks the
            /// device-language variant when one exists.
            /// </summary>
            public const int CameraOrientationLandscapeText = 0x7f130001;
            public const int CameraOrientationPortraitText = 0x7f130002;
            public const int CameraProcessingText = 0x7f130003;
            public const int DialogOrientationLandscapeMessage = 0x7f130004;
            public const int DialogOrientationPortraitMessage = 0x7f130005;
            public const int DialogPermissionMessage = 0x7f130006;
            public const int NeedPhotoPermissionsDialogMessage = 0x7f130007;
            public const int PicProcessingText = 0x7f130008;
            public const int action_cancel = 0x7f130009;
            public const int action_send_helpmail = 0x7f13000a;
            public const int action_send_mail = 0x7f13000b;
            public const int help_mail_message = 0x7f13000c;
            public const int help_mail_title = 0x7f13000d;
            public const int mission_menu_send = 0x7f13000e;
            /// <summary>
            /// The three partner_* constants are string resource ids, as every entry here is. This
            /// file holds no text for them, and the values they stand for are read only through
            /// resource lookup.
            /// </summary>
            public const int partner_encryptionkey0 = 0x7f13000f;
            public const int partner_encryptionsalt0 = 0x7f130010;
            public const int partner_googleapikey = 0x7f130011;
        }

        public partial class Style
        {
            /// <summary>
            /// Style ids run 0x7f140001 to 0x7f140009. The six AppTheme* color themes are separate
            /// styles, so switching the app's color means applying a different one of these ids.
            /// </summary>
            public const int AppThemeBlue = 0x7f140001;
            public const int AppThemeDark = 0x7f140002;
            public const int AppThemeGreen = 0x7f140003;
            public const int AppThemeOrange = 0x7f140004;
            public const int AppThemePurple = 0x7f140005;
            public const int AppThemeRed = 0x7f140006;
            /// <summary>
            /// AppTheme_MaterialActionSheet and AppTheme_MaterialPrompt are styles like the color
            /// themes. Each has its own id and is applied where that kind of dialog is built.
            /// </summary>
            public const int AppTheme_MaterialActionSheet = 0x7f140007;
            public const int AppTheme_MaterialPrompt = 0x7f140008;
            public const int OBSARIOTheme_Welcome = 0x7f140009;
        }

        public partial class Styleable
        {
            /// <summary>
            /// The array lists 56 theme attribute ids, and position i holds 0x7f040000 + i + 1, so
            /// position 0 is 0x7f040001 and position 55 is 0x7f040038. Android's
            /// ObtainStyledAttributes takes such an array and returns values in the same order, so
            /// the constants below are positions into that result, not resource ids.
            /// </summary>
            public static int[] OBSARIOTheme_Base = new int[]
            {
                0x7f040001, 0x7f040002, 0x7f040003, 0x7f040004, 0x7f040005, 0x7f040006, 0x7f040007, 0x7f040008,
                0x7f040009, 0x7f04000a, 0x7f04000b, 0x7f04000c, 0x7f04000d, 0x7f04000e, 0x7f04000f, 0x7f040010,
                0x7f040011, 0x7f040012, 0x7f040013, 0x7f040014, 0x7f040015, 0x7f040016, 0x7f040017, 0x7f040018,
                0x7f040019, 0x7f04001a, 0x7f04001b, 0x7f04001c, 0x7f04001d, 0x7f04001e, 0x7f04001f, 0x7f040020,
                0x7f040021, 0x7f040022, 0x7f040023, 0x7f040024, 0x7f040025, 0x7f040026, 0x7f040027, 0x7f040028,
                0x7f040029, 0x7f04002a, 0x7f04002b, 0x7f04002c, 0x7f04002d, 0x7f04002e, 0x7f04002f, 0x7f040030,
                0x7f040031, 0x7f040032, 0x7f040033, 0x7f040034, 0x7f040035, 0x7f040036, 0x7f040037, 0x7f040038,
            };
            /// <summary>
            /// A position reads the entry at that index. C_Accent = 3 reads attribute 0x7f040004,
            /// and colorPrimary = 7 reads 0x7f040008. Passing one of these small numbers where a
            /// resource id is expected finds nothing.
            /// </summary>
            public const int OBSARIOTheme_Base_C_Accent = 3;
            public const int OBSARIOTheme_Base_OBSARIOThemeHeaderTextColor = 4;
            public const int OBSARIOTheme_Base_OBSARIOThemePadding = 5;
            public const int OBSARIOTheme_Base_colorBtnIconOff = 6;
            public const int OBSARIOTheme_Base_colorPrimary = 7;
            public const int OBSARIOTheme_Base_colorToolBarText = 8;
            public const int OBSARIOTheme_Base_contentTopMargin = 9;
            public const int OBSARIOTheme_Base_cornerRadius = 10;
            public const int OBSARIOTheme_Base_midColor = 11;
            public const int OBSARIOTheme_Base_midTextColor = 12;
            public const int OBSARIOTheme_Base_midTextColorInverse = 13;
            public const int OBSARIOTheme_Base_primaryColor = 14;
            public const int OBSARIOTheme_Base_primaryTextColor = 15;
            /// <summary>
            /// No constant is named for positions 16, 19 and 22, so primaryTextColorInverse at 17
            /// reads 0x7f040012. space_4 at 18 and windowBackgroundColor at 20 read 0x7f040013 and
            /// 0x7f040015.
            /// </summary>
            public const int OBSARIOTheme_Base_primaryTextColorInverse = 17;
            public const int OBSARIOTheme_Base_space_4 = 18;
            public const int OBSARIOTheme_Base_windowBackgroundColor = 20;
            /// <summary>
            /// OBSARIOTheme_colorPrimary (21) and OBSARIOTheme_Base_colorPrimary (7) are different
            /// positions. Within the 56 entries above, position 21 holds 0x7f040016 and position 7
            /// holds 0x7f040008, so the two names read different attributes.
            /// </summary>
            public const int OBSARIOTheme_colorPrimary = 21;
            /// <summary>
            /// Position 23 is inside the array's 0 to 55 range and holds 0x7f040018. Any position
            /// from 56 up would fall past the array's end.
            /// </summary>
            public const int OBSARIOTheme_obsarioBackgroundColor = 23;
        }
    }

    public partial class Resource : ResourceConstant
    {
    }
}
