/*
 * Gathers the program's compile-time constants in one class that cannot be instantiated: a
 * signature value, fixed text field sizes, count limits, file version and model numbers, and page
 * counts per model.
 */
namespace TR30Viewer
{
	/// <summary>
	/// 定数クラス
	/// </summary>
	public sealed class Constants
	{
		public const uint	TRD_HEAD_SIGNATURE = 0xAAAA5555;	// フォーマットファイルであることを判定する。
	
		// IMODのサイズ
		public const short TRD_NAME_SIZE			= 97;
		public const short TRD_CH_NAME_SIZE			= 49;
		public const short TRD_CH_COMMENT_SIZE		= 49;
		public const short TRD_ON_OFF_SIZE			= 25;
		public const short TRD_UNIT_SIZE			= 25;
		public const short TRD_EVENT_MSG_SIZE		= 97;
		public const short TRD_COMMENT_SIZE			= 97;
		public const short TRD_SUMMARY_SIZE			= 162;
		public const short TRD_PAGENAME_SIZE		= 193;

		public const short SAMPLING_DATA_NUM		= 32;		// サンプリングデータ数
		
		public const short TRD_COMMENT_MAX			= 1000;		// 対応コメント数

		// ﾍﾟﾝの最大表示数
		public const short PEN_NUM_MAX				= 120;
		public const short PEN_DISP_MAX				= 32;

		// ﾌｧｲﾙﾊﾞｰｼﾞｮﾝ
		public const short TRD_FILE_VER_1			= 1;
		public const short TRD_FILE_VER_2			= 2;

		// 機種番号
		public const short TRD_FILE_VER_1_3_N		= 10000;
		public const short TRD_FILE_VER_1_3_G		= 20000;

		// ﾍﾟｰｼﾞ数
		public const short TRD_PAGE_NUM_TR30_G		= 30;
		public const short TRD_PAGE_NUM_TR30_N		= 8;
		
		// 予備
		public const short ADD_INF_YOBI = 10;

		/// <summary>
		/// The private constructor keeps the class from being created, so its constants are reached
		/// only through the type name.
		/// </summary>
		private Constants()
		{
		}
	}
	
}
