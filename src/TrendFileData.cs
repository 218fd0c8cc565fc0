/*
 * Holds one trend recording in memory as a single shared instance and converts it between that
 * form and a binary file of fixed-layout records. ReadTrendFile reads, in order, the file head,
 * the main head, per-pen information, the timed samples, events, comments and an optional block of
 * viewer display settings. Each of these steps relies on counts, record sizes and the format
 * version stored by the earlier ones. WriteTrendFile emits the same sections in the same order,
 * picks one of two head layouts by the page count fixed during reading, and always appends a
 * settings block. Colour words, 1-based pen and channel numbers and daylight-saving flags are
 * translated in both directions, and helper methods supply default display settings, zoom choices
 * per sampling rate and lookups over the pens.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Runtime.InteropServices;

namespace TR30Viewer
{
    /// <summary>
    /// Callers read and edit the public arrays and lists directly, and nothing here copies them, so
    /// WriteTrendFile writes whatever state those fields hold at that moment.
    /// </summary>
    public sealed class TrendFileData
    {
        /// <summary>
        /// Holds the format version and section record sizes from the file head; every later read
        /// and write step uses them, so ReadTrdFileHead must run first.
        /// </summary>
        public TrdFileHead trd_file_head;
        /// <summary>
        /// Counts, names and sampling speed from the main head; pen_num and sample_num bound the
        /// pen and sample loops in both reading and writing.
        /// </summary>
        public TrdHead head;
        /// <summary>
        /// One entry per pen, head.pen_num long, in file order; the same index selects the pen's
        /// value slot in each sample and its entry in pen_conf.
        /// </summary>
        public TrdPenInf[] pen_inf;
        /// <summary>
        /// Samples in file order, each with a timestamp, a daylight-saving flag and one value slot
        /// per pen.
        /// </summary>
        public SamplingData[] trd;
        public List<EventData> event_lst;
        /// <summary>
        /// Kept as a list so entries can be added or removed; the comment count written to the head
        /// is taken from its current Count.
        /// </summary>
        public List<CommentData> comment_lst;
        /// <summary>
        /// Display settings taken from the settings block when its signature matches, otherwise
        /// filled with defaults by the Init methods.
        /// </summary>
        public AddInfTrendConf trend_conf;
        public AddInfPenConf[] pen_conf;
        /// <summary>
        /// Alternating colours named odd and even, which default to silver and white.
        /// </summary>
        public AddInfEvent event_conf;
        public AddInfComment comment_conf;

        // 外部リソース
        private ResourceDB res_db = ResourceDB.GetInstance;

        // 背景色初期値
        public readonly Color TRD_DEF_BACK_COLOR = Color.WhiteSmoke;

        /// <summary>
        /// Marks a settings block written by WriteViewerAddInf; ReadViewerAddInf parses the records
        /// after the block head only when the signature equals this value.
        /// </summary>
        private uint TR30_CONF_SIG = 0xaaaa6666;

        // 夏時間への切り替わり時刻
        private TimeSpan ts_dst = new TimeSpan(0, 1, 0, 0, 0);

        // 読み出し済みフラグ
        private bool read_flag;

        // トレンドファイル
        private string file_name;

        // データ内容編集有無
        private bool is_edit;        // データ内容編集後はtrue

        // 表示する履歴ページ数
        private int trd_page_num;

        // TrendFileDataインスタンスを作成
        private static TrendFileData m_Instance = new TrendFileData();
        /// <summary>
        /// Returns the one statically created instance, so every caller shares the same loaded
        /// file, edit flag and settings; it exists as soon as the type is first used, before any
        /// file is read.
        /// </summary>
        public static TrendFileData GetInstance
        {
            get
            {
                return m_Instance;
            }
        }

        /// <summary>
        /// False from the start of ReadTrendFile until every section has been read; an exception
        /// part way leaves it false while some fields already hold partly loaded new data.
        /// </summary>
        public bool IsRead
        {
            get
            {
                return this.read_flag;
            }
        }

        /// <summary>
        /// Set at the start of ReadTrendFile before any parsing, so after a failed read it names
        /// the file that failed.
        /// </summary>
        public string FileName
        {
            get
            {
                return this.file_name;
            }
        }

        /// <summary>
        /// Set by TrendFileDataEdit and cleared by both ReadTrendFile and WriteTrendFile, so it
        /// reports edits made since the last load or save.
        /// </summary>
        public bool IsEdit
        {
            get
            {
                return this.is_edit;
            }
        }

        /// <summary>
        /// One hour; GetTrdTimeSt subtracts it from samples whose daylight-saving flag is set.
        /// </summary>
        public TimeSpan TsDst
        {
            get
            {
                return this.ts_dst;
            }
        }

        /// <summary>
        /// The public fields do not track their own changes, so callers invoke this after altering
        /// them to make IsEdit report true.
        /// </summary>
        public void TrendFileDataEdit()
        {
            this.is_edit = true;
        }

        /// <summary>
        /// UTF-8をC#のStringに変換
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        private string ConvUtf8ToString(byte[] data)
        {
            // Fixed-size byte fields are padded with NUL bytes; decoding the whole array and
            // trimming only trailing NULs turns "abc" followed by zeros into "abc", while anything
            // after an embedded NUL that is not itself trailing stays in the string.
            return Encoding.UTF8.GetString(data).TrimEnd('\0');
        }

        /// <summary>
        /// TRDファイルのヘッダー部 read
        /// </summary>
        /// <param name="br"></param>
        private void ReadTrdFileHead(BinaryReader br)
        {
            // A new head object is made before validation, so a rejected file still replaces the
            // previously loaded file head.
            this.trd_file_head = new TrdFileHead();

            // TRDファイルヘッダの読み出し
            StrTrdFileHead trd_fh = new StrTrdFileHead();

            // The file head is read at its structure's own marshalled size, unlike the later
            // sections whose record sizes come from this head.
            trd_fh = StructReadWrite.ReadFrom<StrTrdFileHead>(br, Marshal.SizeOf(typeof(StrTrdFileHead)));

            // A signature mismatch aborts the whole load with an exception that ReadTrendFile does
            // not catch.
            if (trd_fh.signature != Constants.TRD_HEAD_SIGNATURE)
            {
                throw new Exception(res_db.GetMessage("TrendFileData", "msg1"));
            }

            this.trd_file_head.signature = trd_fh.signature;
            this.trd_file_head.file_ver = trd_fh.file_ver;
            this.trd_file_head.sz_head = trd_fh.sz_head;
            this.trd_file_head.sz_pen_inf = trd_fh.sz_pen_inf;
            this.trd_file_head.sz_trend_data = trd_fh.sz_trend_data;
            this.trd_file_head.sz_event_data = trd_fh.sz_event_data;
            this.trd_file_head.sz_comment_data = trd_fh.sz_comment_data;

            // Only version TRD_FILE_VER_1_3_G has the second pen record section; for every other
            // version the size is zeroed, so WriteTrdFileHead later writes 0 for it.
            if (this.trd_file_head.file_ver == Constants.TRD_FILE_VER_1_3_G)
            {
                this.trd_file_head.sz_pen_inf2 = trd_fh.sz_pen_inf2;
            }
            else
            {
                this.trd_file_head.sz_pen_inf2 = 0;
            }

            // The version fixes how many page names the head holds: VER_1 and VER_1_3_N use
            // TRD_PAGE_NUM_TR30_N, VER_2 and VER_1_3_G use TRD_PAGE_NUM_TR30_G. ReadHead, both
            // head writers and the layout choice in WriteTrendFile all depend on this count.
            if (this.trd_file_head.file_ver == Constants.TRD_FILE_VER_1 || this.trd_file_head.file_ver == Constants.TRD_FILE_VER_1_3_N)
            {
                this.trd_page_num = Constants.TRD_PAGE_NUM_TR30_N;
            }
            else if (this.trd_file_head.file_ver == Constants.TRD_FILE_VER_2 || this.trd_file_head.file_ver == Constants.TRD_FILE_VER_1_3_G)
            {
                this.trd_page_num = Constants.TRD_PAGE_NUM_TR30_G;
            }
            else
            {
                // 本バージョンのTRViewerで対応していない形式はエラー扱いとする
                throw new Exception(
                    res_db.GetMessage("TrendFileData", "msg2")
                    + "\r"
                    + res_db.GetMessage("TrendFileData", "msg3"));
            }
        }

        /// <summary>
        /// TRDファイルのヘッダー read
        /// </summary>
        /// <param name="br"></param>
        private void ReadHead(BinaryReader br)
        {
            // Builds a fresh TrdHead and assigns it to head only at the end, so a rejected pen
            // count leaves the previous head in place.
            TrdHead h = new TrdHead();

            // サンプリングデータ動画ヘッダーの読み出し
            int i;

            StrTrdHead trd_h = new StrTrdHead();
            // Read at sz_head from the file head, which ReadTrdFileHead must already have set.
            trd_h = StructReadWrite.ReadFrom<StrTrdHead>(br, this.trd_file_head.sz_head);
            h.name1 = ConvUtf8ToString(trd_h.name1);
            h.name2 = ConvUtf8ToString(trd_h.name2);
            h.name3 = ConvUtf8ToString(trd_h.name3);
            h.pen_num = trd_h.pen_num;
            h.sample_num = trd_h.sample_num;
            h.event_num = trd_h.event_num;
            h.comment_num = trd_h.comment_num;
            h.speed = trd_h.speed;

            // ペン数はサンプリングデータ1件あたりの格納数（120）以内
            if (h.pen_num < 0 || h.pen_num > Constants.PEN_NUM_MAX)
            {
                // An out-of-range pen count gets the same message as a bad signature; the upper
                // bound also keeps pen_num within the PEN_NUM_MAX value slots each sample is
                // given.
                throw new Exception(res_db.GetMessage("TrendFileData", "msg1"));
            }

            // Scratch buffer reused for every page name; each copy overwrites all of it, so it
            // needs no clearing between pages.
            byte[] page_name = new byte[Constants.TRD_PAGENAME_SIZE];
            h.page_name = new string[this.trd_page_num];

            for (i = 0; i < this.trd_page_num; i++)
            {
                // Page names sit back to back in trd_h.page: name i starts at i *
                // TRD_PAGENAME_SIZE, so with a size of S the third name (i = 2) spans bytes 2S to
                // 3S - 1.
                Array.Copy(trd_h.page, i * Constants.TRD_PAGENAME_SIZE, page_name, 0, Constants.TRD_PAGENAME_SIZE);
                h.page_name[i] = ConvUtf8ToString(page_name);
            }

            this.head = h;
        }

        /// <summary>
        /// ペン情報のread
        /// </summary>
        /// <param name="br"></param>
        private void ReadPenInf(BinaryReader br)
        {
            int i;
            StrPenInf pin = new StrPenInf();
            // Sized from head.pen_num, so ReadHead must run first; a pen count of 0 gives an empty
            // array and both loops below do nothing.
            pen_inf = new TrdPenInf[head.pen_num];

            for (i = 0; i < head.pen_num; i++)
            {
                // Each record is read at the size recorded in the file head rather than at the
                // structure's marshalled size.
                pin = StructReadWrite.ReadFrom<StrPenInf>(br, this.trd_file_head.sz_pen_inf);

                pen_inf[i] = new TrdPenInf();
                
                // ペン番号は1～文字列表記 Ver.3.10.02～
                // Ver.3.10.02より、strubct PenInfのpen_noは1～の値。
                pen_inf[i].pen_no = (short)(pin.pen_no + 1);
                
                pen_inf[i].type = pin.type;
                pen_inf[i].ch_no = pin.ch_no;
                pen_inf[i].data_type = pin.data_type;

                pen_inf[i].ch_name = ConvUtf8ToString(pin.ch_name);
                pen_inf[i].ch_comment = ConvUtf8ToString(pin.ch_comment);
                pen_inf[i].on_name = ConvUtf8ToString(pin.on_name);
                pen_inf[i].off_name = ConvUtf8ToString(pin.off_name);

                pen_inf[i].scale_100 = pin.scale_100;
                pen_inf[i].scale_0 = pin.scale_0;
                pen_inf[i].scale = pin.scale;
                pen_inf[i].point = pin.point;

                pen_inf[i].disp_scale_100 = pin.disp_scale_100;
                pen_inf[i].disp_scale_0 = pin.disp_scale_0;
                // Stored as a 24-bit RGB word; CnvColorObj turns it into an opaque Color.
                pen_inf[i].pen_color = CnvColorObj(pin.pen_color);
                
                // Any non-zero value means thick; WritePenInf writes FUNCTION.ACTIVE for true and
                // FUNCTION.INVALID for false.
                if ((short)pin.pen_thick != 0)
                {
                    pen_inf[i].pen_thick = true;
                }
                else
                {
                    pen_inf[i].pen_thick = false;
                }

                pen_inf[i].unit = ConvUtf8ToString(pin.unit);
            }

            // In 1_3_G files a second run of per-pen records, in the same pen order, follows all
            // of the first ones and supplies fnc_exp and fnc_log; for other versions these fields
            // are not assigned here.
            if (this.trd_file_head.file_ver == Constants.TRD_FILE_VER_1_3_G)
            {
                StrPenInf2 pin2 = new StrPenInf2();
                for (i = 0; i < head.pen_num; i++)
                {
                    pin2 = StructReadWrite.ReadFrom<StrPenInf2>(br, this.trd_file_head.sz_pen_inf2);
                    pen_inf[i].fnc_exp = pin2.fnc_exp;
                    pen_inf[i].fnc_log = pin2.fnc_log;
                }
            }

        }

        /// <summary>
        /// サンプリングデータ read
        /// </summary>
        /// <param name="br"></param>
        private void ReadSamplingData(BinaryReader br)
        {
            int i, j;
            StrTrendDate trd_td = new StrTrendDate();

            // サンプル数がファイルの残りサイズに収まることを確認
            long rec_size = Marshal.SizeOf(typeof(StrTrendDate))
                + (long)head.pen_num * Marshal.SizeOf(typeof(StrTrendData));
            // Bytes left after the pen section. Each sample is one date record plus one value
            // record per pen, so with 4 pens rec_size is the date record size plus four value
            // record sizes, and sample_num times that must fit in what remains. A corrupt count is
            // therefore rejected before the array below is allocated.
            long remain = br.BaseStream.Length - br.BaseStream.Position;
            // Both operands are widened to long so that a very large sample count cannot wrap
            // around in the multiplication and pass the check.
            if ((long)head.sample_num < 0 || (long)head.sample_num * rec_size > remain)
            {
                throw new Exception(res_db.GetMessage("TrendFileData", "msg1"));
            }

            trd = new SamplingData[head.sample_num];

            for (i = 0; i < head.sample_num; i++)
            {
                trd_td = StructReadWrite.ReadFrom<StrTrendDate>(br, Marshal.SizeOf(typeof(StrTrendDate)));

                trd[i] = new SamplingData();

                // For VER_1 and VER_1_3_N files the flag in the record is ignored and set to 0, so
                // GetTrdTimeSt returns those times unchanged.
                if (this.trd_file_head.file_ver == Constants.TRD_FILE_VER_1 || this.trd_file_head.file_ver == Constants.TRD_FILE_VER_1_3_N)
                {
                    trd[i].dst = 0;
                }
                else
                {
                    trd[i].dst = trd_td.time.dst;
                }

                // Always PEN_NUM_MAX slots whatever the pen count; only the first pen_num are
                // filled, and the rest keep default values.
                trd[i].data = new IntFloatUnion[Constants.PEN_NUM_MAX];

                // DateTime rejects out-of-range fields with ArgumentOutOfRangeException, which
                // ends the load; the weekday field of the record is not used.
                trd[i].time = new DateTime(trd_td.time.year, trd_td.time.mon, trd_td.time.day,
                    trd_td.time.hour, trd_td.time.min, trd_td.time.sec, trd_td.time.ms);

                for (j = 0; j < head.pen_num; j++)
                {
                    StrTrendData trd_d = new StrTrendData();

                    trd_d = StructReadWrite.ReadFrom<StrTrendData>(br, Marshal.SizeOf(typeof(StrTrendData)));

                    trd[i].data[j] = trd_d.data;
                }
            }
        }

        /// <summary>
        /// イベントデータ read
        /// </summary>
        /// <param name="br"></param>
        private void ReadEventData(BinaryReader br)
        {
            int i;
            // A new list replaces any earlier one; with an event count of 0 it stays empty.
            event_lst = new List<EventData>();
            StrEventData eve = new StrEventData();

            for (i = 0; i < head.event_num; i++)
            {
                // Each event record is read at the event size recorded in the file head.
                eve = StructReadWrite.ReadFrom<StrEventData>(br, this.trd_file_head.sz_event_data);

                EventData e = new EventData();
                e.code = eve.code;
                e.time = new DateTime(eve.time.year, eve.time.mon, eve.time.day, 
                    eve.time.hour, eve.time.min, eve.time.sec, eve.time.ms);

                if (this.trd_file_head.file_ver == Constants.TRD_FILE_VER_1 || this.trd_file_head.file_ver == Constants.TRD_FILE_VER_1_3_N)
                {
                    e.dst = 0;
                }
                else
                {
                    e.dst = eve.time.dst;
                }

                e.type = eve.type;
                // Channel numbers count from 0 in the file and from 1 in memory; WriteEventData
                // subtracts the 1 again, so a stored 0 shows as channel 1.
                e.ch_no = (short)(eve.ch_no + 1);
                e.ch_name = ConvUtf8ToString(eve.ch_name);
                e.ch_comment = ConvUtf8ToString(eve.ch_comment);
                e.message = ConvUtf8ToString(eve.message);
                e.eve_color = CnvColorObj(eve.color);

                e.pos = eve.pos;
                e.event_no = eve.event_no;

                event_lst.Add(e);
            }
        }

        /// <summary>
        /// コメントデータ read
        /// </summary>
        /// <param name="br"></param>
        private void ReadCommentData(BinaryReader br)
        {
            int i;
            // A new list replaces any earlier one, so comments from a previous file never carry
            // over.
            comment_lst = new List<CommentData>();
            StrCommentData cmt = new StrCommentData();

            for (i = 0; i < head.comment_num; i++)
            {
                cmt = StructReadWrite.ReadFrom<StrCommentData>(br, this.trd_file_head.sz_comment_data);

                CommentData c = new CommentData();
                c.code = cmt.code;
                c.time = new DateTime(cmt.time.year, cmt.time.mon, cmt.time.day, 
                    cmt.time.hour, cmt.time.min, cmt.time.sec, cmt.time.ms);

                // As with samples and events, the older versions get a daylight-saving flag of 0
                // whatever the record holds.
                if (this.trd_file_head.file_ver == Constants.TRD_FILE_VER_1 || this.trd_file_head.file_ver == Constants.TRD_FILE_VER_1_3_N)
                {
                    c.dst = 0;
                }
                else
                {
                    c.dst = cmt.time.dst;
                }

                c.comment = ConvUtf8ToString(cmt.comment);
                c.comment_color = CnvColorObj(cmt.color);
                c.pos = cmt.pos;

                comment_lst.Add(c);
            }
        }

        /// <summary>
        /// Viewer追加情報 ※書き込みはBinaryから
        /// </summary>
        /// <param name="br"></param>
        private void ReadViewerAddInf(BinaryReader br)
        {
            int i;

            // Stays at its default if the read throws, so its signature cannot match and the
            // settings branch below is skipped.
            StrAddInfHead h = new StrAddInfHead();

            // Separates a block that failed to parse, whose defaults the catch has already set,
            // from a block that parsed but carries another signature.
            bool is_read_error = false;
            try
            {
                // sz_ は参照値のため、書き込みは別途、構造体のサイズから計算
                h = StructReadWrite.ReadFrom<StrAddInfHead>(br, Marshal.SizeOf(typeof(StrAddInfHead)));
            }
            catch (ArgumentException)
            {
                // 追加情報はあるが、LifeIsのトレンドファイルビューアで使用する
                // 情報と形式が異なる場合
                // （設定情報部エリアであるが、File00000107.TRDなどで見られる）
                this.InitTrendConf();
                this.InitPenConf();
                this.InitEventConf();
                this.InitCommentConf();

                // Stops the else branch below from setting the defaults a second time.
                is_read_error = true;
            }


            // Only a matching signature leads to the settings records being read, each at the size
            // stored in this block head, which can differ from the sizes of the structures in this
            // code.
            if (h.signature == TR30_CONF_SIG)
            {
                // トレンド共通
                StrAddInfTrendConf tc = new StrAddInfTrendConf();
                tc = StructReadWrite.ReadFrom<StrAddInfTrendConf>(br, h.sz_trend_conf);
                trend_conf = new AddInfTrendConf();


                trend_conf.back_color = tc.back_color;
                trend_conf.scale_size = tc.scale_size;
                trend_conf.span = tc.span;
                trend_conf.prot_num = tc.prot_num;
                trend_conf.event_disp = tc.event_disp;
                trend_conf.comment_disp = tc.comment_disp;

                // ペン
                StrAddInfPenConf pen_c = new StrAddInfPenConf();
                // One setting per pen, in the same order as pen_inf, using the pen count fixed by
                // ReadHead.
                pen_conf = new AddInfPenConf[head.pen_num];

                for (i = 0; i < head.pen_num; i++)
                {
                    pen_c = StructReadWrite.ReadFrom<StrAddInfPenConf>(br, h.sz_pen_conf);
                    pen_conf[i] = new AddInfPenConf();

                    pen_conf[i].visible = pen_c.visible;
                    pen_conf[i].offset_on = pen_c.offset_on;
                    pen_conf[i].offset_off = pen_c.offset_off;
                    pen_conf[i].digital_mode = pen_c.digital_mode;
                }

                // イベント
                StrAddInfEvent ev = new StrAddInfEvent();
                ev = StructReadWrite.ReadFrom<StrAddInfEvent>(br, h.sz_event_conf);
                event_conf = new AddInfEvent();

                event_conf.odd = ev.odd;
                event_conf.even = ev.even;

                // コメント
                StrAddInfComment cm = new StrAddInfComment();
                cm = StructReadWrite.ReadFrom<StrAddInfComment>(br, h.sz_comment_conf);
                comment_conf = new AddInfComment();

                comment_conf.odd = cm.odd;
                comment_conf.even = cm.even;
            }
            else
            {
                // A block that parsed but has another signature, such as a blank one, gets
                // defaults here; after a failed parse the catch has already done so.
                if (!is_read_error)
                {
                    // 設定情報が空の場合、設定エリアは残るが、signatureは空白となるため、
                    // その場合はトレンドファイルビューアで使用する設定情報を初期化する
                    this.InitTrendConf();
                    this.InitPenConf();
                    this.InitEventConf();
                    this.InitCommentConf();
                }
            }
        }


        /// <summary>
        /// ビューア本体で書いたトレンドファイルまたは、LifeIs本体で書いたトレンドファイルの読み出しを行う
        /// </summary>
        /// <param name="fs"></param>
        /// <param name="br"></param>
        /// <param name="f_name"></param>
        public void ReadTrendFile(FileStream fs, BinaryReader br, string f_name)
        {
            // 読み出し済み情報の初期化
            this.file_name = f_name;
            // Cleared before parsing so that IsRead stays false if any step throws; the edit flag
            // is reset too, since a freshly loaded file has no edits.
            this.read_flag = false;
            this.is_edit = false;

            // データ本体
            this.ReadTrdFileHead(br);
            // The call order matches the file layout, and each reader depends on the earlier ones:
            // sizes and version come from the file head, counts from the head, and the pen count
            // sizes the pen, sample and settings sections.
            this.ReadHead(br);
            this.ReadPenInf(br);
            this.ReadSamplingData(br);
            this.ReadEventData(br);
            this.ReadCommentData(br);

            // Read last; a file whose settings block fails to parse or carries another signature
            // still loads, with default display settings.
            this.ReadViewerAddInf(br);

            // 読み出し済みフラグ
            this.read_flag = true;

            // Forces a full garbage collection after the large sample arrays are built, so the
            // memory of arrays replaced by this load can be reclaimed.
            GC.Collect();
        }

        /// <summary>
        /// TRDファイルのヘッダー部 write
        /// </summary>
        /// <param name="bw"></param>
        private void WriteTrdFileHead(BinaryWriter bw)
        {
            StrTrdFileHead tfh = new StrTrdFileHead();

            // The signature is always the constant, while version and section sizes are copied
            // back from the loaded file head, so the file is written in the layout it was read in.
            tfh.signature = Constants.TRD_HEAD_SIGNATURE;
            tfh.file_ver = this.trd_file_head.file_ver;
            tfh.sz_head = this.trd_file_head.sz_head;
            tfh.sz_pen_inf = this.trd_file_head.sz_pen_inf;
            tfh.sz_trend_data = this.trd_file_head.sz_trend_data;
            tfh.sz_event_data = this.trd_file_head.sz_event_data;
            tfh.sz_comment_data = this.trd_file_head.sz_comment_data;
            tfh.sz_pen_inf2 = this.trd_file_head.sz_pen_inf2;

            StructReadWrite.WriteTo<StrTrdFileHead>(bw, tfh);
        }

        /// <summary>
        /// TRDファイルのヘッダーwrite（TRViewer Ver.3.x以前互換）
        /// </summary>
        /// <param name="bw"></param>
        private void WriteHead_N(BinaryWriter bw)
        {
            int i;
            byte[] buf;
            // Fills the older head layout with the same values as WriteHead; only the structure
            // type written differs.
            StrTrdHead_N tsh = new StrTrdHead_N();

            // Fresh zeroed buffers on each call, so shorter names are padded with NUL bytes; an
            // encoded name longer than TRD_NAME_SIZE makes Array.Copy throw ArgumentException.
            tsh.name1 = new byte[Constants.TRD_NAME_SIZE];
            tsh.name2 = new byte[Constants.TRD_NAME_SIZE];
            tsh.name3 = new byte[Constants.TRD_NAME_SIZE];
            // Sized for trd_page_num names, the count ReadTrdFileHead chose from the version.
            tsh.page = new byte[this.trd_page_num * Constants.TRD_PAGENAME_SIZE];
            
            buf = Encoding.UTF8.GetBytes(head.name1);
            Array.Copy(buf, 0, tsh.name1, 0, buf.Length);

            buf = Encoding.UTF8.GetBytes(head.name2);
            Array.Copy(buf, 0, tsh.name2, 0, buf.Length);

            buf = Encoding.UTF8.GetBytes(head.name3);
            Array.Copy(buf, 0, tsh.name3, 0, buf.Length);

            tsh.pen_num = head.pen_num;
            tsh.sample_num = head.sample_num;
            tsh.event_num = head.event_num;
            // The comment count comes from the live list, so comments added or removed since
            // loading are counted and the value matches what WriteCommentData writes.
            tsh.comment_num = (uint)comment_lst.Count;
            tsh.speed = head.speed;

            byte[] page_buf;

            for (i = 0; i < this.trd_page_num; i++)
			{
                page_buf = Encoding.UTF8.GetBytes(head.page_name[i]);
                // Each name goes to offset i * TRD_PAGENAME_SIZE, the same placement ReadHead uses
                // when splitting the names apart.
                Array.Copy(page_buf, 0, tsh.page, i * Constants.TRD_PAGENAME_SIZE, page_buf.Length);
			}

            StructReadWrite.WriteTo<StrTrdHead_N>(bw, tsh);
        }

        /// <summary>
        /// TRDファイルのヘッダーwrite
        /// </summary>
        /// <param name="bw"></param>
        private void WriteHead(BinaryWriter bw)
        {
            int i;
            byte[] buf;
            // Newer head layout, chosen by WriteTrendFile when the page count is
            // TRD_PAGE_NUM_TR30_G.
            StrTrdHead tsh = new StrTrdHead();

            tsh.name1 = new byte[Constants.TRD_NAME_SIZE];
            tsh.name2 = new byte[Constants.TRD_NAME_SIZE];
            tsh.name3 = new byte[Constants.TRD_NAME_SIZE];
            tsh.page = new byte[this.trd_page_num * Constants.TRD_PAGENAME_SIZE];

            buf = Encoding.UTF8.GetBytes(head.name1);
            Array.Copy(buf, 0, tsh.name1, 0, buf.Length);

            buf = Encoding.UTF8.GetBytes(head.name2);
            Array.Copy(buf, 0, tsh.name2, 0, buf.Length);

            buf = Encoding.UTF8.GetBytes(head.name3);
            Array.Copy(buf, 0, tsh.name3, 0, buf.Length);

            tsh.pen_num = head.pen_num;
            tsh.sample_num = head.sample_num;
            tsh.event_num = head.event_num;
            // As in WriteHead_N, the count is taken from the current comment list.
            tsh.comment_num = (uint)comment_lst.Count;
            tsh.speed = head.speed;

            byte[] page_buf;

            for (i = 0; i < this.trd_page_num; i++)
            {
                page_buf = Encoding.UTF8.GetBytes(head.page_name[i]);
                Array.Copy(page_buf, 0, tsh.page, i * Constants.TRD_PAGENAME_SIZE, page_buf.Length);
            }

            StructReadWrite.WriteTo<StrTrdHead>(bw, tsh);
        }

        /// <summary>
        /// ペン情報の書き込み
        /// </summary>
        /// <param name="bw"></param>
        private void WritePenInf(BinaryWriter bw)
        {
            int i;
            byte[] buf;
            // One record is reused for every pen, so each text field is cleared before copying;
            // without that, a shorter name would keep the tail of the previous pen's longer name.
            StrPenInf pin = new StrPenInf();

            pin.ch_name = new byte[Constants.TRD_CH_NAME_SIZE];
            pin.ch_comment = new byte[Constants.TRD_CH_COMMENT_SIZE];
            pin.on_name = new byte[Constants.TRD_ON_OFF_SIZE];
            pin.off_name = new byte[Constants.TRD_ON_OFF_SIZE];
            pin.unit = new byte[Constants.TRD_UNIT_SIZE];

            for (i = 0; i < head.pen_num; i++)
            {
                // ペン番号は1～文字列表記 V3.10.02～
                // strubct PenInfのpen_noは1～の値。
                pin.pen_no = (short)(pen_inf[i].pen_no - 1);
                pin.type = pen_inf[i].type;
                pin.ch_no = pen_inf[i].ch_no;
                pin.data_type = pen_inf[i].data_type;

                buf = Encoding.UTF8.GetBytes(pen_inf[i].ch_name);
                Array.Clear(pin.ch_name, 0, pin.ch_name.Length);
                Array.Copy(buf, 0, pin.ch_name, 0, buf.Length);

                buf = Encoding.UTF8.GetBytes(pen_inf[i].ch_comment);
                Array.Clear(pin.ch_comment, 0, pin.ch_comment.Length);
                Array.Copy(buf, 0, pin.ch_comment, 0, buf.Length);

                buf = Encoding.UTF8.GetBytes(pen_inf[i].on_name);
                Array.Clear(pin.on_name, 0, pin.on_name.Length);
                Array.Copy(buf, 0, pin.on_name, 0, buf.Length);

                buf = Encoding.UTF8.GetBytes(pen_inf[i].off_name);
                Array.Clear(pin.off_name, 0, pin.off_name.Length);
                Array.Copy(buf, 0, pin.off_name, 0, buf.Length);

                pin.scale_100 = pen_inf[i].scale_100;
                pin.scale_0 = pen_inf[i].scale_0;
                pin.scale = pen_inf[i].scale;
                pin.point = pen_inf[i].point;

                pin.disp_scale_100 = pen_inf[i].disp_scale_100;
                pin.disp_scale_0 = pen_inf[i].disp_scale_0;
                // Only red, green and blue are kept; any alpha in the Color is dropped.
                pin.pen_color = CnvRgb32(pen_inf[i].pen_color);

                if (pen_inf[i].pen_thick)
                {
                    pin.pen_thick = FUNCTION.ACTIVE;
                }
                else
                {
                    pin.pen_thick = FUNCTION.INVALID;
                }

                buf = Encoding.UTF8.GetBytes(pen_inf[i].unit);
                Array.Clear(pin.unit, 0, pin.unit.Length);
                Array.Copy(buf, 0, pin.unit, 0, buf.Length);

                StructReadWrite.WriteTo<StrPenInf>(bw, pin);
            }

            // The second pen section is written only for 1_3_G files, after all the first-section
            // records, mirroring ReadPenInf.
            if (this.trd_file_head.file_ver == Constants.TRD_FILE_VER_1_3_G)
            {
                StrPenInf2 pin2 = new StrPenInf2();
                for (i = 0; i < head.pen_num; i++)
                {
                    pin2.fnc_exp = pen_inf[i].fnc_exp;
                    pin2.fnc_log = pen_inf[i].fnc_log;

                    StructReadWrite.WriteTo<StrPenInf2>(bw, pin2);
                }
            }
        }

        /// <summary>
        /// サンプリングデータの書き込み
        /// </summary>
        /// <param name="bw"></param>
        private void WriteTrendData(BinaryWriter bw)
        {
            int i, j;
            StrTrendDate trd_td = new StrTrendDate();
            // Both records are reused for every sample and pen; each field is overwritten before
            // every write.
            StrTrendData trd_d = new StrTrendData();

            // Loops to head.sample_num, so trd must hold at least that many samples.
            for (i = 0; i < head.sample_num; i++)
            {
                trd_td.time.year = (short)trd[i].time.Year;
                trd_td.time.mon = (short)trd[i].time.Month;
                trd_td.time.day = (short)trd[i].time.Day;
                trd_td.time.hour = (short)trd[i].time.Hour;
                trd_td.time.min = (short)trd[i].time.Minute;
                trd_td.time.sec = (short)trd[i].time.Second;
                trd_td.time.ms = (short)trd[i].time.Millisecond;
                // The weekday is computed from the date on writing, although reading does not use
                // it.
                trd_td.time.wday = (byte)trd[i].time.DayOfWeek;
                // For VER_1 and VER_1_3_N files this is the 0 set while reading.
                trd_td.time.dst = trd[i].dst;

                StructReadWrite.WriteTo<StrTrendDate>(bw, trd_td);

                // Only the first pen_num slots of each sample's PEN_NUM_MAX-long array are
                // written.
                for (j = 0; j < head.pen_num; j++)
                {
                    trd_d.data = trd[i].data[j];

                    StructReadWrite.WriteTo<StrTrendData>(bw, trd_d);
                }
            }
        }

        /// <summary>
        /// イベントデータの書き込み
        /// </summary>
        /// <param name="bw"></param>
        private void WriteEventData(BinaryWriter bw)
        {
            int i;
            byte[] buf;
            // One record is reused for all events; the text buffers are cleared before each copy
            // so no earlier text remains.
            StrEventData eve = new StrEventData();

            eve.ch_name = new byte[Constants.TRD_CH_NAME_SIZE];
            eve.ch_comment = new byte[Constants.TRD_CH_COMMENT_SIZE];
            eve.message = new byte[Constants.TRD_EVENT_MSG_SIZE];

            // Runs over the list's current count of entries.
            for (i = 0; i < event_lst.Count; i++)
            {
                eve.code = event_lst[i].code;
                eve.time.year = (short)event_lst[i].time.Year;
                eve.time.mon = (short)event_lst[i].time.Month;
                eve.time.day = (short)event_lst[i].time.Day;
                eve.time.hour = (short)event_lst[i].time.Hour;
                eve.time.min = (short)event_lst[i].time.Minute;
                eve.time.sec = (short)event_lst[i].time.Second;
                eve.time.ms = (short)event_lst[i].time.Millisecond;
                eve.time.wday = (byte)event_lst[i].time.DayOfWeek;
                eve.time.dst = event_lst[i].dst;

                eve.type = event_lst[i].type;
                // Converts the 1-based channel back to the 0-based value stored in the file, so
                // channel 1 is written as 0.
                eve.ch_no = (short)(event_lst[i].ch_no - 1);

                buf = Encoding.UTF8.GetBytes(event_lst[i].ch_name);
                Array.Clear(eve.ch_name, 0, eve.ch_name.Length);
                Array.Copy(buf, 0, eve.ch_name, 0, buf.Length);

                buf = Encoding.UTF8.GetBytes(event_lst[i].ch_comment);
                Array.Clear(eve.ch_comment, 0, eve.ch_comment.Length);
                Array.Copy(buf, 0, eve.ch_comment, 0, buf.Length);

                buf = Encoding.UTF8.GetBytes(event_lst[i].message);
                Array.Clear(eve.message, 0, eve.message.Length);
                Array.Copy(buf, 0, eve.message, 0, buf.Length);

                eve.color = CnvRgb32(event_lst[i].eve_color);
                eve.pos = event_lst[i].pos;
                eve.event_no = event_lst[i].event_no;

                StructReadWrite.WriteTo<StrEventData>(bw, eve);
            }
        }

        /// <summary>
        /// コメントデータの書き込み
        /// </summary>
        /// <param name="bw"></param>
        private void WriteCommentData(BinaryWriter bw)
        {
            int i;
            byte[] buf;
            StrCommentData cmt = new StrCommentData();

            // Sorting by pos before writing stores comments in pos order and also leaves
            // comment_lst in that order in memory.
            CommentListSortPos();
            // Allocated once and cleared before each comment, so a shorter comment never keeps the
            // end of the one before.
            cmt.comment = new byte[Constants.TRD_COMMENT_SIZE];

            for (i = 0; i < comment_lst.Count; i++)
            {
                cmt.code = comment_lst[i].code;
                cmt.time.year = (short)comment_lst[i].time.Year;
                cmt.time.mon = (short)comment_lst[i].time.Month;
                cmt.time.day = (short)comment_lst[i].time.Day;
                cmt.time.hour = (short)comment_lst[i].time.Hour;
                cmt.time.min = (short)comment_lst[i].time.Minute;
                cmt.time.sec = (short)comment_lst[i].time.Second;
                cmt.time.ms = (short)comment_lst[i].time.Millisecond;
                cmt.time.wday = (byte)comment_lst[i].time.DayOfWeek;
                cmt.time.dst = comment_lst[i].dst;

                buf = Encoding.UTF8.GetBytes(comment_lst[i].comment);
                Array.Clear(cmt.comment, 0, cmt.comment.Length);
                Array.Copy(buf, 0, cmt.comment, 0, buf.Length);

                cmt.color = CnvRgb32(comment_lst[i].comment_color);

                cmt.pos = comment_lst[i].pos;

                StructReadWrite.WriteTo<StrCommentData>(bw, cmt);
            }
        }

        /// <summary>
        /// Viewer追加情報の書き込み
        /// </summary>
        /// <param name="bw"></param>
        private void WriteViewerAddInf(BinaryWriter bw)
        {
            int i;

            StrAddInfHead h = new StrAddInfHead();

            // Sizes are taken from the structures in this code, not from the sizes read, so a
            // reloaded file reads each settings record at exactly the size written here.
            h.signature = TR30_CONF_SIG;
            h.sz_trend_conf = Marshal.SizeOf(typeof(StrAddInfTrendConf));
            h.sz_pen_conf = Marshal.SizeOf(typeof(StrAddInfPenConf));
            h.sz_event_conf = Marshal.SizeOf(typeof(StrAddInfEvent));
            h.sz_comment_conf = Marshal.SizeOf(typeof(StrAddInfComment));

            // The block head goes first because ReadViewerAddInf needs its signature and sizes
            // before it can read the records that follow.
            StructReadWrite.WriteTo<StrAddInfHead>(bw, h);

            // トレンド共通
            StrAddInfTrendConf tc = new StrAddInfTrendConf();

            tc.back_color = trend_conf.back_color;
            tc.scale_size = trend_conf.scale_size;
            tc.span = trend_conf.span;
            tc.prot_num = trend_conf.prot_num;
            tc.event_disp = trend_conf.event_disp;
            tc.comment_disp = trend_conf.comment_disp;

            StructReadWrite.WriteTo<StrAddInfTrendConf>(bw, tc);

            // トレンド・ペン
            StrAddInfPenConf pc = new StrAddInfPenConf();

            // pen_conf must hold at least head.pen_num entries; ReadViewerAddInf or InitPenConf
            // fills it during loading.
            for (i = 0; i < head.pen_num; i++)
            {
                pc.visible = pen_conf[i].visible;
                pc.offset_on = pen_conf[i].offset_on;
                pc.offset_off = pen_conf[i].offset_off;
                pc.digital_mode = pen_conf[i].digital_mode;

                StructReadWrite.WriteTo<StrAddInfPenConf>(bw, pc);
            }

            // トレンド・イベント
            StrAddInfEvent ev = new StrAddInfEvent();

            ev.odd = event_conf.odd;
            ev.even = event_conf.even;

            StructReadWrite.WriteTo<StrAddInfEvent>(bw, ev);

            // トレンド・コメント
            StrAddInfComment cm = new StrAddInfComment();

            cm.odd = comment_conf.odd;
            cm.even = comment_conf.even;

            StructReadWrite.WriteTo<StrAddInfComment>(bw, cm);
        }

        /// <summary>
        /// ビューア本体で書いたトレンドファイル、または、LifeIs本体で書いたトレンドファイルの書き込みを行う
        /// </summary>
        /// <param name="fs"></param>
        /// <param name="bw"></param>
        /// <param name="f_name"></param>
        public void WriteTrendFile(FileStream fs, BinaryWriter bw, string f_name)
        {
            // データ本体
            this.WriteTrdFileHead(bw);

            // TRD_PAGE_NUM_TR30_G selects the newer head layout; any other count, which after a
            // load is the one set for VER_1 and VER_1_3_N, selects the older layout.
            if (this.trd_page_num == Constants.TRD_PAGE_NUM_TR30_G)
            {
                this.WriteHead(bw);
            }
            else
            {
                // TRViewer Ver.3.x以前のファイルフォーマット
                this.WriteHead_N(bw);
            }

            // Sections follow the same order ReadTrendFile reads them in.
            this.WritePenInf(bw);
            this.WriteTrendData(bw);
            this.WriteEventData(bw);
            this.WriteCommentData(bw);

            // 拡張情報
            this.WriteViewerAddInf(bw);

            GC.Collect();

            // Cleared only once every section has been written; an exception part way leaves
            // IsEdit true.
            this.is_edit = false;
        }

        /// <summary>
        /// Stringのデータをbyte配列に作り替えて書き込む
        /// （UTF-8へのエンコードを含む）
        /// </summary>
        /// <param name="bw"></param>
        /// <param name="str"></param>
        private void WriteString(BinaryWriter bw, string str, int len)
        {
            // Writes exactly len bytes: the UTF-8 encoding cut at len bytes or padded with zeros,
            // so "ab" with len 4 gives 'a', 'b', 0, 0; a cut can fall inside a multibyte
            // character.
            int i;

            // ※固定サイズで書き込む
            byte[] buffer = Encoding.UTF8.GetBytes(str);

            for (i = 0; i < len; i++)
            {
                if (i < buffer.Count())
                {
                    bw.Write((byte)(buffer[i]));
                }
                else
                {
                    bw.Write((byte)0);
                }
            }
        }

        /// <summary>
        /// コメントリスト日時昇順に並び替え
        /// </summary>
        public void CommentListSort()
        {
            // 日付の昇順に並び替え
            if (comment_lst.Count > 1)
            {
                // Ascending by time; List.Sort is not stable, so comments with equal times may
                // swap places. Lists of 0 or 1 items are left as they are.
                comment_lst.Sort(delegate(CommentData dt1, CommentData dt2)
                { return DateTime.Compare(dt1.time, dt2.time); });
            }
        }

        // 数値の大小で比較する
        private int CompareByNum(int x, int y)
        {
            // The sign of the difference orders the pair: x = 5 and y = 3 give 2, so 5 sorts after
            // 3.
            return x - y;
        }

        /// <summary>
        /// コメントリスト、帳票位置昇順に並び替え
        /// </summary>
        public void CommentListSortPos()
        {
            // 帳票位置の昇順に並び替え
            if (comment_lst.Count > 1)
            {
                // Ascending by pos; WriteCommentData calls this before saving.
                comment_lst.Sort(delegate(CommentData dt1, CommentData dt2)
                { return CompareByNum(dt1.pos, dt2.pos); });
            }
        }

        /// <summary>
        /// UINT32型からC#のColor型に変換
        /// </summary>
        /// <param name="c_32"></param>
        /// <returns></returns>
        public Color CnvColorObj(uint c_32)
        {
            // Alpha is fixed at 255 and bits 16 to 23, 8 to 15 and 0 to 7 give red, green and
            // blue, so 0x00FF8000 becomes R 255, G 128, B 0; the top byte is ignored.
            return Color.FromArgb(
                (int)(0xff),
                (int)(c_32 >> 16) & 0xff,
                (int)(c_32 >> 8) & 0xff,
                (int)(c_32 & 0xff));
        }

        /// <summary>
        /// C#のColor型からUINT32型に変換
        /// </summary>
        /// <param name="c_obj"></param>
        /// <returns></returns>
        public uint CnvRgb32(Color c_obj)
        {
            // Packs red, green and blue back into bits 16 to 23, 8 to 15 and 0 to 7 with a zero
            // top byte, so Color(255, 128, 0) gives 0x00FF8000 and alpha is lost.
            return (((uint)(c_obj.R) << 16) | ((uint)(c_obj.G) << 8) | (uint)(c_obj.B));
        }


        /// <summary>
        /// Defaults used when the file has no usable settings block; the span and sample count come
        /// from the file's sampling rate, so head must already be read.
        /// </summary>
        void InitTrendConf()
        {
            trend_conf = new AddInfTrendConf();

            trend_conf.back_color = this.TRD_DEF_BACK_COLOR;
            trend_conf.scale_size = 100;
            // SetSpan writes into trend_conf, so the object must be created before this call.
            SetSpan(head.speed);
            trend_conf.event_disp = false;
            trend_conf.comment_disp = false;
        }

        void InitPenConf()
        {
            short i;
            short alm = 0; // Di/Doオフセット段数（0～9）

            // Uses each pen's type from pen_inf, so ReadPenInf must have run first.
            pen_conf = new AddInfPenConf[head.pen_num];
            for (i = 0; i < head.pen_num; i++)
            {
                pen_conf[i] = new AddInfPenConf();

                // Only the first 32 pens start visible; pens from index 32 on start hidden.
                if (i < 32)
                {
                    // TrendViewer表示限界
                    pen_conf[i].visible = true;
                }
                else
                {
                    pen_conf[i].visible = false;
                }

                pen_conf[i].digital_mode = DIGITAL_MODE.DIGITAL_MODE_PER;

                // Di/Doオフセット初期値
                if (pen_inf[i].type == CH_TYPE.CH_TYPE_DI ||
                    pen_inf[i].type == CH_TYPE.CH_TYPE_DO)
                {
                    // Each Di or Do pen gets its own 1000-wide band with 200 margins: the first
                    // gets off 200 and on 800, the second 1200 and 1800, the tenth 9200 and 9800,
                    // and the eleventh wraps back to 200 and 800. Pens of other types get no
                    // offsets assigned here.
                    pen_conf[i].offset_off = (short)(alm * 1000 + 200);
                    pen_conf[i].offset_on = (short)((alm + 1) * 1000 - 200);

                    alm++;
                    if (alm >= 10)
                    {
                        alm = 0;
                    }
                }
            }
        }

        void InitEventConf()
        {
            event_conf = new AddInfEvent();
            // Defaults for the alternating event colours.
            event_conf.odd = Color.Silver;
            event_conf.even = Color.White;
        }

        void InitCommentConf()
        {
            comment_conf = new AddInfComment();
            // Defaults for the alternating comment colours.
            comment_conf.odd = Color.Silver;
            comment_conf.even = Color.White;
        }

        /// <summary>
        /// Picks the default zoom for a sampling rate: span is the visible width and prot_num the
        /// number of samples across it, since rate times prot_num equals that width in every case,
        /// e.g. 5 s × 48 = 240 s = 4 min. The pair chosen is always the first one GetSpanInf offers
        /// for the same rate. An unlisted rate leaves both fields unchanged.
        /// </summary>
        public void SetSpan(SAMPLE_SPEED speed)
        {
            switch (speed)
            {
                case SAMPLE_SPEED.RATE_5MS:      //  5ms
                    trend_conf.span = SPAN.SPAN_500_MS;
                    trend_conf.prot_num = 100;
                    break;
                case SAMPLE_SPEED.RATE_10MS:     // 10ms
                    trend_conf.span = SPAN.SPAN_1_S;
                    trend_conf.prot_num = 100;
                    break;
                case SAMPLE_SPEED.RATE_50MS:    // 50ms
                    trend_conf.span = SPAN.SPAN_3_S;
                    trend_conf.prot_num = 60;
                    break;
                case SAMPLE_SPEED.RATE_100MS:   // 100ms
                    trend_conf.span = SPAN.SPAN_10_S;
                    trend_conf.prot_num = 100;
                    break;
                case SAMPLE_SPEED.RATE_500MS:   // 500ms
                    trend_conf.span = SPAN.SPAN_30_S;
                    trend_conf.prot_num = 60;
                    break;
                case SAMPLE_SPEED.RATE_1S:      // 1s
                    trend_conf.span = SPAN.SPAN_4_M;
                    trend_conf.prot_num = 240;
                    break;
                case SAMPLE_SPEED.RATE_2S:      // 2s
                    trend_conf.span = SPAN.SPAN_4_M;
                    trend_conf.prot_num = 120;
                    break;
                case SAMPLE_SPEED.RATE_5S:      // 5s
                    trend_conf.span = SPAN.SPAN_4_M;
                    trend_conf.prot_num = 48;
                    break;
                case SAMPLE_SPEED.RATE_10S:     // 10s
                    trend_conf.span = SPAN.SPAN_10_M;
                    trend_conf.prot_num = 60;
                    break;
                case SAMPLE_SPEED.RATE_1M:      // 1min
                    trend_conf.span = SPAN.SPAN_1_H;
                    trend_conf.prot_num = 60;
                    break;
                case SAMPLE_SPEED.RATE_2M:      // 2min
                    trend_conf.span = SPAN.SPAN_2_H;
                    trend_conf.prot_num = 60;
                    break;
                case SAMPLE_SPEED.RATE_5M:      // 5min
                    trend_conf.span = SPAN.SPAN_6_H;
                    trend_conf.prot_num = 72;
                    break;
                case SAMPLE_SPEED.RATE_10M:     // 10min
                    trend_conf.span = SPAN.SPAN_12_H;
                    trend_conf.prot_num = 72;
                    break;
                case SAMPLE_SPEED.RATE_15M:     // 15min
                    trend_conf.span = SPAN.SPAN_12_H;
                    trend_conf.prot_num = 48;
                    break;
                case SAMPLE_SPEED.RATE_30M:    // 30min
                    trend_conf.span = SPAN.SPAN_1_D;
                    trend_conf.prot_num = 48;
                    break;
                case SAMPLE_SPEED.RATE_1H:     // 60min
                    trend_conf.span = SPAN.SPAN_10_D;
                    trend_conf.prot_num = 240;
                    break;
            }
        }

        /// <summary>
        /// サンプルレートとズーム幅
        /// </summary>
        /// <param name="speed"></param>
        /// <param name="spans"></param>
        /// <param name="prots"></param>
        /// <param name="span_index"></param>
        public void GetSpanInf(SAMPLE_SPEED speed, 
            ref string[] spans, ref int[] prots, ref SPAN[] span_index)
        {
            // Fills three parallel arrays of equal length with the zoom choices for a rate:
            // display labels, sample counts and span values, with prots[k] times the rate equal to
            // span k, e.g. at 30 min, 240 samples cover 5 days. An unlisted rate leaves the
            // caller's arrays as they were passed in.
            switch (speed)
            {
                case SAMPLE_SPEED.RATE_5MS:      //  5ms
                    spans = new string[] {
                        res_db.GetMessage("TrendFileData", "STR_500MS"),
                        res_db.GetMessage("TrendFileData", "STR_1S"),
                        res_db.GetMessage("TrendFileData", "STR_3S") };
                    prots = new int[]    { 100, 200, 600 };
                    span_index = new SPAN []   { SPAN.SPAN_500_MS, SPAN.SPAN_1_S, SPAN.SPAN_3_S };
                    break;
                case SAMPLE_SPEED.RATE_10MS:     // 10ms
                    spans = new string[] {
                        res_db.GetMessage("TrendFileData", "STR_1S"),
                        res_db.GetMessage("TrendFileData", "STR_3S"),
                        res_db.GetMessage("TrendFileData", "STR_6S") };
                    prots = new int[]    { 100, 300, 600 };
                    span_index = new SPAN []   { SPAN.SPAN_1_S, SPAN.SPAN_3_S, SPAN.SPAN_6_S };
                    break;
                case SAMPLE_SPEED.RATE_50MS:    // 50ms
                    spans = new string[] {
                        res_db.GetMessage("TrendFileData", "STR_3S"),
                        res_db.GetMessage("TrendFileData", "STR_6S"),
                        res_db.GetMessage("TrendFileData", "STR_10S"),
                        res_db.GetMessage("TrendFileData", "STR_30S") };
                    prots = new int[]    { 60, 120, 200, 600 };
                    span_index = new SPAN [] { SPAN.SPAN_3_S, SPAN.SPAN_6_S, SPAN.SPAN_10_S, SPAN.SPAN_30_S };
                    break;
                case SAMPLE_SPEED.RATE_100MS:   // 100ms
                    spans = new string[] {
                        res_db.GetMessage("TrendFileData", "STR_10S"), 
                        res_db.GetMessage("TrendFileData", "STR_30S"), 
                        res_db.GetMessage("TrendFileData", "STR_1M") };
                    prots = new int[]    { 100, 300, 600 };
                    span_index = new SPAN [] { SPAN.SPAN_10_S, SPAN.SPAN_30_S, SPAN.SPAN_1_M };
                    break;
                case SAMPLE_SPEED.RATE_500MS:   // 500ms
                    spans = new string[] {
                        res_db.GetMessage("TrendFileData", "STR_30S"), 
                        res_db.GetMessage("TrendFileData", "STR_1M"), 
                        res_db.GetMessage("TrendFileData", "STR_4M") };
                    prots = new int[]    { 60, 120, 480 };
                    span_index = new SPAN [] { SPAN.SPAN_30_S, SPAN.SPAN_1_M, SPAN.SPAN_4_M };
                    break;
                case SAMPLE_SPEED.RATE_1S:      // 1s
                    spans = new string[] {
                        res_db.GetMessage("TrendFileData", "STR_4M"), 
                        res_db.GetMessage("TrendFileData", "STR_10M") };
                    prots = new int[]    { 240, 600 };
                    span_index = new SPAN [] { SPAN.SPAN_4_M, SPAN.SPAN_10_M };
                    break;
                case SAMPLE_SPEED.RATE_2S:      // 2s
                    spans = new string[] {
                        res_db.GetMessage("TrendFileData", "STR_4M"), 
                        res_db.GetMessage("TrendFileData", "STR_10M") };
                    prots = new int[]    { 120, 300 };
                    span_index = new SPAN [] { SPAN.SPAN_4_M, SPAN.SPAN_10_M };
                    break;
                case SAMPLE_SPEED.RATE_5S:      // 5s
                    spans = new string[] {
                        res_db.GetMessage("TrendFileData", "STR_4M"), 
                        res_db.GetMessage("TrendFileData", "STR_10M"), 
                        res_db.GetMessage("TrendFileData", "STR_30M"), 
                        res_db.GetMessage("TrendFileData", "STR_1H") };
                    prots = new int[]    { 48, 120, 360, 720 };
                    span_index = new SPAN [] { SPAN.SPAN_4_M, SPAN.SPAN_10_M, SPAN.SPAN_30_M, SPAN.SPAN_1_H, };
                    break;
                case SAMPLE_SPEED.RATE_10S:     // 10s
                    spans = new string[] {
                        res_db.GetMessage("TrendFileData", "STR_10M"), 
                        res_db.GetMessage("TrendFileData", "STR_30M"), 
                        res_db.GetMessage("TrendFileData", "STR_1H"), 
                        res_db.GetMessage("TrendFileData", "STR_2H") };
                    prots = new int[]    { 60, 180, 360, 720 };
                    span_index = new SPAN [] { SPAN.SPAN_10_M, SPAN.SPAN_30_M, SPAN.SPAN_1_H, SPAN.SPAN_2_H, };
                    break;
                case SAMPLE_SPEED.RATE_1M:      // 1min
                    spans = new string[] {
                        res_db.GetMessage("TrendFileData", "STR_1H"), 
                        res_db.GetMessage("TrendFileData", "STR_2H"), 
                        res_db.GetMessage("TrendFileData", "STR_6H"), 
                        res_db.GetMessage("TrendFileData", "STR_12H") };
                    prots = new int[]    { 60, 120, 360, 720 };
                    span_index = new SPAN [] { SPAN.SPAN_1_H, SPAN.SPAN_2_H, SPAN.SPAN_6_H, SPAN.SPAN_12_H, };
                    break;
                case SAMPLE_SPEED.RATE_2M:      // 2min
                    spans = new string[] {
                        res_db.GetMessage("TrendFileData", "STR_2H"), 
                        res_db.GetMessage("TrendFileData", "STR_6H"), 
                        res_db.GetMessage("TrendFileData", "STR_12H"), 
                        res_db.GetMessage("TrendFileData", "STR_1D") };
                    prots = new int[]    { 60, 180, 360, 720 };
                    span_index = new SPAN [] { SPAN.SPAN_2_H, SPAN.SPAN_6_H, SPAN.SPAN_12_H, SPAN.SPAN_1_D };
                    break;
                case SAMPLE_SPEED.RATE_5M:      // 5min 1 -6~24hr
                    spans = new string[] {
                        res_db.GetMessage("TrendFileData", "STR_6H"), 
                        res_db.GetMessage("TrendFileData", "STR_12H"), 
                        res_db.GetMessage("TrendFileData", "STR_1D") };
                    prots = new int[]    { 72, 144, 288 };
                    span_index = new SPAN [] { SPAN.SPAN_6_H, SPAN.SPAN_12_H, SPAN.SPAN_1_D };
                    break;
                case SAMPLE_SPEED.RATE_10M:     // 10min 2 -12~24hr
                    spans = new string[] {
                        res_db.GetMessage("TrendFileData", "STR_12H"), 
                        res_db.GetMessage("TrendFileData", "STR_1D") };
                    prots = new int[]    { 72, 144 };
                    span_index = new SPAN [] { SPAN.SPAN_12_H, SPAN.SPAN_1_D, };
                    break;
                case SAMPLE_SPEED.RATE_15M:     // 15min 3 -12~5Day
                    spans = new string[] {
                        res_db.GetMessage("TrendFileData", "STR_12H"), 
                        res_db.GetMessage("TrendFileData", "STR_1D"), 
                        res_db.GetMessage("TrendFileData", "STR_5D") };
                    prots = new int[]    { 48, 96, 480 };
                    span_index = new SPAN [] { SPAN.SPAN_12_H, SPAN.SPAN_1_D, SPAN.SPAN_5_D, };
                    break;
                case SAMPLE_SPEED.RATE_30M:    // 30min 3 -1~10Day
                    spans = new string[] {
                        res_db.GetMessage("TrendFileData", "STR_1D"), 
                        res_db.GetMessage("TrendFileData", "STR_5D"), 
                        res_db.GetMessage("TrendFileData", "STR_10D") };
                    prots = new int[]    { 48, 240, 480 };
                    span_index = new SPAN []   { SPAN.SPAN_1_D, SPAN.SPAN_5_D, SPAN.SPAN_10_D };
                    break;
                case SAMPLE_SPEED.RATE_1H:     // 60min 4 -1~30Day
                    spans = new string[] {
                        res_db.GetMessage("TrendFileData", "STR_10D"), 
                        res_db.GetMessage("TrendFileData", "STR_30D") };
                    prots = new int[]    { 240, 720 };
                    span_index = new SPAN []   { SPAN.SPAN_10_D, SPAN.SPAN_30_D };
                    break;
            }
        }

        // PenInfの添え字を返却（HistoryViewer.csのcsvデータ出力にしか使わない）
        public int GetPenInfIndex(CH_TYPE type, short ch_no)
        {
            // Linear search over the loaded pens that returns the first index whose type and
            // channel both match, or -1 when none does.
            for (int i = 0; i < head.pen_num; i++)
			{
                if (this.pen_inf[i].type == type && this.pen_inf[i].ch_no == ch_no)
                {
                    return i;
                }
			}

            return -1;
        }

        // PenInfの添え字を返却（HistoryViewer.csのcsvデータ出力にしか使わない）
        public int GetPenInfIndex(int pen_no)
        {
            // Matches against the 1-based pen number set while reading, so pen 1 is the file's pen
            // 0.
            for (int i = 0; i < head.pen_num; i++)
            {
                if (this.pen_inf[i].pen_no == pen_no)
                {
                    return i;
                }
            }

            return -1;
        }

        // 夏時間の場合はtrd.timeから1時間引いた値を返す
        public DateTime GetTrdTimeSt(int index)
        {
            // A non-zero flag means the stored time is shifted by ts_dst: a sample at 10:30 with
            // the flag set returns 09:30. index must be within trd.
            if (trd[index].dst != 0)
            {
                return trd[index].time - ts_dst;
            }
            else
            {
                return trd[index].time;
            }
        }
    }

}
