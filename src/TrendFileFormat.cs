/*
 * Declares the enum codes and the fixed-layout structs that mirror the records of the binary trend
 * file and its additional-information block, so that raw bytes can be marshaled straight into
 * them. Every struct uses sequential layout packed at four bytes, and each ByValArray takes its
 * length from Constants. Field order, field types and those constants together fix the size and
 * offsets of each record. Enum fields marshal as their underlying short or int type, so an enum's
 * base type sets its field width. The two trend header structs differ only in the length of their
 * page array.
 */
using System.Runtime.InteropServices;
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Security.Cryptography;

namespace TR30Viewer
{
    /// <summary>
    /// Like the other short-based enums here, a field of this type takes two bytes in a marshaled
    /// struct.
    /// </summary>
    public enum DIGITAL_MODE : short
    {
        DIGITAL_MODE_PER = 0,				//!< %表示
        DIGITAL_MODE_ACTUAL = 1,          //!< 実数表示
    }
    /// <summary>
    /// Value 3 marks a float sample and the other used values are integer kinds. StrTrendData lets
    /// either kind be read from the same four bytes.
    /// </summary>
    public enum CH_DATA_TYPE : short
    {
        CH_DATA_TYPE_NONE = 0,                       //!< 未使用
        CH_DATA_TYPE_AI_INT = 1,                     //!< signed Integer
        CH_DATA_TYPE_PI_INT = 2,                     //!< signed Integer
        CH_DATA_TYPE_PI_FLOAT = 3,                   //!< Real(単精度浮動小数点数)
        CH_DATA_TYPE_AI_UINT = 4                      //!< unsigned Integer
    }; 
    /// <summary>
    /// CH_TYPE reserves 0 for NONE, so its channel kinds run from 1, while EVE_CH_TYPE numbers the
    /// same kinds in the same order from 0. AI is 1 here and 0 there, so converting between the two
    /// enums shifts the value by one.
    /// </summary>
    public enum CH_TYPE : short
    {
        CH_TYPE_NONE = 0,
        CH_TYPE_AI = 1,
        CH_TYPE_DI = 2,
        CH_TYPE_PI = 3,
        CH_TYPE_DO = 4,
        CH_TYPE_OI = 5

    }

    public enum EVE_CH_TYPE : short
    {
        EVE_CH_TYPE_AI = 0,
        EVE_CH_TYPE_DI = 1,
        EVE_CH_TYPE_PI = 2,
        EVE_CH_TYPE_DO = 3,
        EVE_CH_TYPE_OI = 4
    };
    //有効無効 
    public enum FUNCTION : short
    {
        /// <summary>
        /// Used as a two-byte 0 or 1 flag, for example in StrPenInf.pen_thick.
        /// </summary>
        INVALID = 0,                 //!< 無効
        ACTIVE = 1                  //!< 有効
    }; 

    //グラフ表示幅
    public enum SPAN : short
    {
        SPAN_1_M = 0,	//!< 1分
        SPAN_4_M = 1,       //!< 4分
        SPAN_10_M = 2,       //!< 10分
        SPAN_30_M = 3,       //!< 30分
        SPAN_1_H = 4,       //!< 1時間
        SPAN_2_H = 5,       //!< 2時間
        SPAN_6_H = 6,       //!< 6時間
        SPAN_12_H = 7,       //!< 12時間
        SPAN_1_D = 8,       //!< 1日
        SPAN_10_D = 9,       //!< 10日
        SPAN_30_D = 10,       //!< 30日
        /// <summary>
        /// From here on the members have no explicit value and continue from SPAN_30_D = 10.
        /// SPAN_500_MS is 11, SPAN_1_S is 12 and SPAN_5_D is 17, so the values are not in order of
        /// duration.
        /// </summary>
        SPAN_500_MS,							//!< 500ミリ秒
        SPAN_1_S,							//!< 1秒
        SPAN_3_S,							//!< 3秒
        SPAN_6_S,							//!< 6秒
        SPAN_10_S,							//!< 10秒
        SPAN_30_S,							//!< 30秒
        SPAN_5_D,							//!< 5日
        /// <summary>
        /// Evaluates to 18, the number of spans declared before it.
        /// </summary>
        SPAN_MAX_NUM
    };

    //サンプリング周期
    public enum SAMPLE_SPEED : short
    {
        RATE_100MS = 0,	//!< 100ミリ秒
        RATE_500MS = 1,     //!< 500ミリ秒
        RATE_1S = 2,     //!< 1秒
        RATE_2S = 3,     //!< 2秒
        RATE_5S = 4,     //!< 5秒
        RATE_10S = 5,     //!< 10秒
        RATE_1M = 6,     //!< 1分
        RATE_2M = 7,     //!< 2分
        RATE_5M = 8,     //!< 5分
        RATE_10M = 9,     //!< 10分
        RATE_30M = 10,     //!< 30分
        RATE_1H = 11,		//!< 1時間
        /// <summary>
        /// The implicit values continue after RATE_1H = 11: RATE_5MS is 12, RATE_10MS 13, RATE_50MS
        /// 14 and RATE_15M 15.
        /// </summary>
        RATE_5MS,			//!< 5ミリ秒
        RATE_10MS,			//!< 10ミリ秒
        RATE_50MS,			//!< 50ミリ秒
        RATE_15M			//!< 15分
    };
    //追加情報の表示位置
    public enum ADD_INF_POS : int
    {
        ADD_INF_POS_UPPER = 0,       //!< 上表示
        ADD_INF_POS_LOWER = 1        //!< 下表示
    }; 
    //追加情報のタイトルサイズ
    public enum ADD_TITLE_SIZE : int
    {
        /// <summary>
        /// The values are 8, 12 and 16, not 0 to 2, so they can't be used directly as indexes.
        /// </summary>
        ADD_INF_TITLE_SIZE_NORMAL = 8,       //!< 標準書式
        ADD_INF_TITLE_SIZE_BIGGER = 12,      //!< 大きい書式
        ADD_INF_TITLE_SIZE_BIGGEST = 16      //!< 最大書式
    }; 
    // 波形表示区分
    public enum TREND_H_MODE : int
    {
        TREND_H_MODE_MAIN = 0,	//!< 通常表示
        TREND_H_MODE_PRINT = 1		//!< 印刷表示
    }
    // 印刷方式
    public enum PRINT_TYPE : int
    {
        PRINT_TYPE_ALL = 0,		//!< 全ページ印刷
        PRINT_TYPE_CURRENT_PAGE = 1,	//!< カレント印刷
        PRINT_TYPE_PAGE = 2,		//!< ページ印刷
        PRINT_TYPE_RANGE = 3		//!< 時間範囲指定印刷
    }
    // 印刷目的
    public enum PRINT_PATTERN : int
    {
        PRINT_PATTERN_PREVIEW = 0,		//!< 印刷プレビュー
        PRINT_PATTERN_PRINT = 1		//!< 印刷開始
    }

    /// <summary>
    /// Every field before page matches StrTrdHead, so both headers hold names, counts and speed at
    /// the same offsets. Only the page array length, set by TRD_PAGE_NUM_TR30_N, differs.
    /// </summary>
    [StructLayout(LayoutKind.Sequential,Pack = 4) ]
    internal struct StrTrdHead_N
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = Constants.TRD_NAME_SIZE)]
        public byte[] name1;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = Constants.TRD_NAME_SIZE)]
        public byte[] name2;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = Constants.TRD_NAME_SIZE)]
        public byte[] name3;
        public Int16 pen_num;					//!< mimic_num + dig_num
        public UInt32 sample_num;
        public UInt32 event_num;
        public UInt32 comment_num;
        public SAMPLE_SPEED speed;
        /// <summary>
        /// Page names lie back to back in one flat array with a TRD_PAGENAME_SIZE slot for each
        /// page, so page k starts at k times that size.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = Constants.TRD_PAGE_NUM_TR30_N * Constants.TRD_PAGENAME_SIZE)]
        public byte[] page;
    };
    /// <summary>
    /// Matches StrTrdHead_N field for field, except that its page array is sized by
    /// TRD_PAGE_NUM_TR30_G.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 4)]
    internal struct StrTrdHead
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = Constants.TRD_NAME_SIZE)]
        public byte[] name1;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = Constants.TRD_NAME_SIZE)]
        public byte[] name2;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = Constants.TRD_NAME_SIZE)]
        public byte[] name3;
        public Int16 pen_num;					//!< mimic_num + dig_num
        public UInt32 sample_num;
        public UInt32 event_num;
        public UInt32 comment_num;
        public SAMPLE_SPEED speed;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = Constants.TRD_PAGE_NUM_TR30_G * Constants.TRD_PAGENAME_SIZE)]
        public byte[] page;
    };
    /// <summary>
    /// Holds a signature, a version, one Int16 size field for each record kind and 14 spare Int16
    /// values. That is 4 + 7 × 2 + 14 × 2 = 46 bytes, rounded up to 48 by the four-byte alignment
    /// of signature.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 4)]
    internal struct StrTrdFileHead
    {
        public UInt32 signature;
        public Int16 file_ver;
        public Int16 sz_head;
        public Int16 sz_pen_inf;
        public Int16 sz_trend_data;
        public Int16 sz_event_data;
        public Int16 sz_comment_data;
        public Int16 sz_pen_inf2;
        /// <summary>
        /// Each Int16 size field here holds at most 32767.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 14)]
        public Int16[] yob;
    };

    // C言語: StrC_Time
    [StructLayout(LayoutKind.Sequential,Pack = 4)]
    public struct StrC_Time
    {
		/// <summary>
		/// Seven Int16 fields plus two bytes make 16 bytes with no padding. The struct needs only
		/// two-byte alignment, so it can sit directly after an Int16 field.
		/// </summary>
		public Int16 year;	//!< 年
		public Int16 mon; 		//!< 月
		public Int16 day;	//!< 日
		public Int16 hour;	//!< 時
		public Int16 min;	//!< 分
		public Int16 sec;	//!< 秒
        public Int16 ms;    //!< ミリ秒追加(rev0.4.7)
		public byte wday;	//!< 曜日
		public byte dst;     //!< サマータイムフラグ
    };

    //トレンドデータファイルイベントデータ（そのまま）
    [StructLayout(LayoutKind.Sequential, Pack = 4)]
    public struct StrEventData
    {
        /// <summary>
        /// code takes bytes 0 and 1 and time follows at offset 2, because StrC_Time needs only
        /// two-byte alignment.
        /// </summary>
        public Int16 code;	//!< ペンコード
        public StrC_Time time;     //!< 時刻情報
        public EVE_CH_TYPE type;      //!< チャンネル情報 種別
        public Int16 ch_no;       //!< 対象ペンのチャンネル
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = Constants.TRD_CH_NAME_SIZE)]
        public byte[] ch_name;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = Constants.TRD_CH_COMMENT_SIZE)]
        public byte[] ch_comment;//!< チャンネルコメント
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = Constants.TRD_EVENT_MSG_SIZE)]
        public byte[] message; //!< 通報文
        public uint color;
        public int pos;
        public Int16 event_no;
    };

    //トレンドデータファイルペン情報（そのまま）
    // C言語: STR_PEN_INF
    [StructLayout(LayoutKind.Sequential, Pack = 4)]
    public struct StrPenInf
    {
        /// <summary>
        /// pen_no, type, ch_no and data_type are all two bytes wide, so the first name array starts
        /// at offset 8.
        /// </summary>
        public Int16 pen_no;					//!< ペンNo.
        public CH_TYPE type;
        public Int16 ch_no;				//!< ch_no→”TAGNAME//COMMENT”(2013/5/30変更)
        public CH_DATA_TYPE data_type; //!< SIGNED_INT/UNSIGNED_INT/FLOATのどれか
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = Constants.TRD_CH_NAME_SIZE)]
        public byte[] ch_name;		//!< 名称 ptn等から呼出名称追加時に使用する
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = Constants.TRD_CH_COMMENT_SIZE)]
        public byte[] ch_comment;	//!< エリアスでの名称を呼出名称追加時にセットする
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = Constants.TRD_ON_OFF_SIZE)]
        public byte[] on_name;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = Constants.TRD_ON_OFF_SIZE)]
        public byte[] off_name;
        /// <summary>
        /// With Pack = 4 these doubles align to four bytes, not eight, so at most four-byte padding
        /// comes before them.
        /// </summary>
        public double scale_100;        //!< 100%値
        public double scale_0;	//!< 0%値
        public double scale;    //変更後のスケール倍率を最後に送信した時の倍率
        public Int16 point;              //!< 小数点位置
        public double disp_scale_100;		//!< 100%値
        public double disp_scale_0;			//!< 0%値
        public UInt32 pen_color;		//!< グラフ描画色
        public FUNCTION pen_thick;	//!< 太線
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = Constants.TRD_UNIT_SIZE)]
        public byte[] unit;		//!< 単位
    };
    [StructLayout(LayoutKind.Sequential, Pack = 4)]
    public struct StrPenInf2
    {
        public Int16 fnc_exp;	//!< AI計算のexopの数式タイプ
        public Int16 fnc_log;  //!< AI計算のlogの数式タイプ
    };

    /// <summary>
    /// datai and dataf share offset 0, so the same four bytes can be read as an int or as a float.
    /// For example, datai 0x3F800000 reads as dataf 1.0.
    /// </summary>
    [StructLayout(LayoutKind.Explicit)]
    public struct IntFloatUnion
    {
        [FieldOffset(0)]
        public int datai;
        [FieldOffset(0)]
        public float dataf;
    }

    // C言語: STR_TREND_DATA
    [StructLayout(LayoutKind.Sequential, Pack = 4)]
    public struct StrTrendData
    {
        /// <summary>
        /// A sample is just one four-byte union and carries no type of its own. datai and dataf are
        /// two readings of the same bits.
        /// </summary>
        public IntFloatUnion data;
    };

    //トレンドデータファイルサンプリング日時データ（そのまま）
    // C言語: STR_TREND_DATE
    [StructLayout(LayoutKind.Sequential, Pack = 4)]
    public struct StrTrendDate
    {
        /// <summary>
        /// Wraps one StrC_Time, so a sampling timestamp has the same 16-byte layout as event and
        /// comment times.
        /// </summary>
        public StrC_Time time;//!< サンプリング時間
    };

    //トレンドデータファイルコメントデータ（そのまま）
    // C言語: STR_COMMENT_DATA
    [StructLayout(LayoutKind.Sequential, Pack = 4)]
    public struct StrCommentData
    {
        public Int16 code;			//!< ペンコード
        public StrC_Time time;	//!< 時刻情報
        /// <summary>
        /// The comment text is held as raw bytes of fixed length TRD_COMMENT_SIZE, so its text
        /// encoding is chosen wherever it is decoded.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = Constants.TRD_COMMENT_SIZE)]
        public byte[] comment;	//!< コメント
        public uint color;	//!< 表示色
        public int pos;		//!< 表示位置 トレンドデータファイルヘッダーにて使用
    };

    [StructLayout(LayoutKind.Sequential, Pack = 4)]
    public struct StrAddInfHead
    {
        public uint signature;		//!< 識別子“plad”
        public int sz_trend_conf;	//!< STR_ADD_INF_TREND_CONFのサイズ
        public int sz_pen_conf;		//!< STR_ADD_INT_PEN_CONFのサイズ
        public int sz_event_conf;	//!< STR_ADD_INT_EVENT_CONFのサイズ
        public int sz_comment_conf;	//!< STR_ADD_INT_COMMENT_CONFのサイズ
        /// <summary>
        /// With signature and the four size fields this makes 102 four-byte values, so the
        /// marshaled header is 408 bytes.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 97)]
        public int[] size_yobi;			//!< 予備
    };

    [StructLayout(LayoutKind.Sequential, Pack = 4)]
    public struct StrAddInfTrendConf
    {
        public Color back_color;		//!< 背景色
        public UInt16 scale_size;		//!< 目盛線間隔(dot)
        public SPAN span;			//!< 表示幅
        public UInt16 prot_num;			//!< 同時表示波形本数
        /// <summary>
        /// By default the marshaler lays out a bool field as a four-byte value, so each of these
        /// flags takes four bytes, not one.
        /// </summary>
        public bool event_disp;			//!< 追加イベント表示
        public bool comment_disp;		//!< 追加コメント表示
    };

    [StructLayout(LayoutKind.Sequential, Pack = 4)]
    public struct StrAddInfPenConf
    {
        /// <summary>
        /// visible is likewise marshaled as four bytes. It is followed by two Int16 offsets and the
        /// short-based digital_mode.
        /// </summary>
        public bool visible;				//!< 可視
        public Int16 offset_on;				//!< オフセット値(ON)
        public Int16 offset_off;			//!< オフセット値(OFF)
        public DIGITAL_MODE digital_mode;	//!< デジタル表示方法
    };

    [StructLayout(LayoutKind.Sequential, Pack = 4)]
    public struct StrAddInfComment
    {
        public Color odd;		//!< 奇数周期背景色
        public Color even;		//!< 偶数周期背景色
    };

    [StructLayout(LayoutKind.Sequential, Pack = 4)]
    public struct StrAddInfEvent
    {
        public Color odd;		//!< 奇数周期背景色
        public Color even;		//!< 偶数周期背景色
    };

 } // end of namespace TR30Viewer
