/*
 * Reads, checks and rebuilds a fixed-size 2468-byte data file that holds expiry dates and is bound
 * to one machine's hardware. itDataGet drives the check. Init clears the shared static state,
 * SpFileRead loads the file and decodes it into gbDATA, and SpParse unpacks fixed offsets into
 * static fields. The version, last run date, expiry window and hardware identity (C: volume serial
 * and network MAC values) are then compared in that order, and a failure returns a negative code.
 * Writing runs the other way: SpSet fills fields, SpCombine packs them into gbDATA, SpRunSet
 * stamps the current hardware and run date, and SpFileWrite encodes a copy and saves it.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Windows.Forms;
using System.Management;

namespace SPInit
{
    /// <summary>
    /// Derives from MarshalByRefObject so a remote caller can hold a proxy to an instance. Every
    /// property reads the static fields, so all instances in one application domain see the same
    /// values.
    /// </summary>
    public class SPGet : MarshalByRefObject //2013/10/26 Add for Stc Remote
    {
        /// <summary>
        /// SpCombine writes this value into the _PTVER slot, and itDataGet compares the parsed
        /// value with it; a file carrying any other value fails the check.
        /// </summary>
        public const int _SP_VERSION = 200;

        public const int _EOR1 = 15; //End of Area1
        public const int _EOR2 = 31; //End of Area2

        public const int _ATC_DAYS = 14; //0914 追加 「試用開始日」

        /// <summary>
        /// Byte offsets into the decoded image. Each scalar is a 4-byte int and the ten _MACAT
        /// slots are 8 bytes each (48 through 127). Soft info fills 128 up to 2327 (10 slots of 220
        /// bytes), then _APXID and _SPMID take 20 bytes each and _REMARK takes 100, ending at 2468,
        /// the value of _SPDATA_SIZE.
        /// </summary>
        public const int _ATCDT = 0; //0914 追加 「試用開始日」
        public const int _DUMMY = 4;
        public const int _PTVER = 8;
        public const int _CPCD = 12;
        public const int _BRCD = 16;
        public const int _PCCD = 20;
        public const int _TRMDT = 24;
        public const int _ITVMT = 28;
        public const int _RUNDT = 32;
        public const int _ATHDT = 36;
        public const int _WARDT = 40;
        public const int _VSNUM = 44;
        public const int _MACAT0 = 48;
        public const int _MACAT1 = 56;
        public const int _MACAT2 = 64;
        public const int _MACAT3 = 72;
        public const int _MACAT4 = 80;
        public const int _MACAT5 = 88;
        public const int _MACAT6 = 96;
        public const int _MACAT7 = 104;
        public const int _MACAT8 = 112;
        public const int _MACAT9 = 120;
        public const int _SINFO = 128;
        public const int _APXID = 2328;
        public const int _SPMID = 2348;
        public const int _REMARK = 2368;

        // internal soft info
        public const int _SOFTC = 0x00;
        /// <summary>
        /// These offsets are relative to the start of one soft slot. SpParseSoft and SpCombineSoft
        /// use the same offsets as literals (+4, +8, +12, +16, +0x14) rather than these names, so a
        /// layout change must be made in both methods.
        /// </summary>
        public const int _TYPEC = 0x04;
        public const int _MODEL = 0x08;
        public const int _SINSDT = 0x0C;
        public const int _STRMDT = 0x10;
        public const int _OPTION = 0x14;

        //======= new import variable
        public static bool gCurFol = false;

        //======= new global variable
        public static byte[] gbDATA = new byte[_SPDATA_SIZE];
        /// <summary>
        /// gbDATA holds the decoded image that every parse and combine step reads and writes.
        /// gbBUFF receives a copy that SpFileWrite encodes, so gbDATA stays decoded after a save.
        /// Init replaces both arrays.
        /// </summary>
        public static byte[] gbBUFF = new byte[_SPDATA_SIZE];
        /// <summary>
        /// Counts the bytes SpFileRead copied, capped at _SPDATA_SIZE; a value below the size means
        /// the file was too short.
        /// </summary>
        public static int giCOUNT = 0;

        //======= Return code
        public const int _SPERR_NOERR = 0; //NoError
        public const int _SPERR_NOTFOUND = -1; //DataFileNotFound
        public const int _SPERR_NOSOFT = -2; //SoftwareNotFound
        public const int _SPERR_TERMINAL = -3; //Terminal Out
        public const int _SPERR_RUNDATE = -4; //RunDate Invalid
        public const int _SPERR_WARN = -5; //Warn Invalid
        public const int _SPERR_NOSVC = -7; //Service Invalid
        public const int _SPERR_PC_VSN = -8; //PC NOT Allow
        public const int _SPERR_PC_MAC = -9; //PC NOT Allow
        public const int _SPERR_VERSION = -10; //Version Err
        public const int _SPERR_WRITE = -11; //Write Err
        public const int _SPERR_AUTHENT = -12; //Delayed Auth.
        public const int _SPERR_ELSE = -99; //Else

        public static int gRet = 0;

        public int Result
        {
            get
            {
                return gRet;
            }

        }

        public static int gPtVer = 0;
        public static int gCpCd = 0;
        public static int gBrCd = 0;
        public static int gPcCd = 0;
        public static int gInsDt = 0;
        /// <summary>
        /// Dates are stored as integers of the form year * 10000 + month * 100 + day, so numeric
        /// comparison follows calendar order.
        /// </summary>
        public static int gRunDt = 0;
        public static int gWarDt = 0;
        /// <summary>
        /// The value -1, set here and by Init, means no warning window applied. itDataGet sets 12,
        /// 6, 3, 2 or 1 for the current window before expiry, and 99 within the month after expiry
        /// or later.
        /// </summary>
        public static int gWarMt = -1;
        public static int gTrmDt = 0;
        public static int gItvMt = 0;
        /// <summary>
        /// gitVSN holds the C: volume serial parsed as hex. glgMAC holds up to ten bound network
        /// address values, with zero marking an empty slot.
        /// </summary>
        public static int gitVSN = 0;
        public static UInt64[] glgMAC = new UInt64[10];
        /// <summary>
        /// Mirrors the _ATCDT slot. SpRunSet fills it from gAthDt only while it is zero, so once
        /// set it keeps its first value.
        /// </summary>
        public static int gAtcDt = 0;
        public static int gAthDt = 0;

        public int CpCd
        {
            get
            {
                return gCpCd;
            }
        }

        public int BrCd
        {
            get
            {
                return gBrCd;
            }
        }

        public int PcCd
        {
            get
            {
                return gPcCd;
            }
        }

        public int WarDt
        {
            get
            {
                return gWarDt;
            }
        }
        public int WarMt
        {
            get
            {
                return gWarMt;
            }
        }
        public int TrmDt
        {
            get
            {
                return gTrmDt;
            }
        }
        public int ItvMt
        {
            get
            {
                return gItvMt;
            }
        }

        // each soft information
        public const int _SINFO_SIZE = 0xDC;        // internal soft info size
        /// <summary>
        /// The ten soft slots are _SINFO_SIZE bytes each: a 20-byte header of five ints plus
        /// _OPTION_CNT (50) four-byte options, and 20 + 50 * 4 = 220 = 0xDC. _MACTBL limits both
        /// the stored and the collected MAC lists to ten.
        /// </summary>
        public const int _SOFT_CNT = 0x0A;
        public const int _OPTION_CNT = 0x32;	//																2013/10/26 followfol
        public const int _MACTBL = 0x0A;

        // SPDATA Data Size
        public const int _SPDATA_SIZE = 0x9A4;     // Data size

        /// <summary>
        /// These arrays are indexed by soft slot 0 to 9, and gOptCd adds an option index 0 to 49.
        /// Init replaces them with new arrays, so a reference obtained earlier through Soft, Type
        /// or Option keeps pointing at the old array.
        /// </summary>
        public static int[] gSoft = new int[10];
        public static int[] gType = new int[10];
        public static int[] gModel = new int[10];
        public static int[] gSInsDt = new int[10];
        public static int[] gSTrmDt = new int[10];
        public static int[,] gOptCd = new int[10, _OPTION_CNT];
        public static string gApxId = "";
        public static string gSpmId = "";
        public static string gRemark = "";

        /// <summary>
        /// The properties return the live static arrays, not copies, so a caller writing into them
        /// changes what SpCombine packs next.
        /// </summary>
        public int[] Soft { get { return gSoft; } }
        public int[] Type { get { return gType; } }
        public int[] Model { get { return gModel; } }
        public int[] SInsDt { get { return gSInsDt; } }
        public int[] STrmDt { get { return gSTrmDt; } }
        public int[,] Option { get { return gOptCd; } }
        public string ApxId { get { return gApxId; } }
        public string SpmId { get { return gSpmId; } }

        public const int _WGT0 = 0;
        public const int _WGT1 = 4;
        public const int _WGT2 = 6;
        public const int _WGT3 = 8;
        public const int _WGT4 = 3;
        public const int _WGT5 = 5;
        public const int _WGT6 = 7;
        public const int _WGT7 = 2;
        public const int _WGT8 = 1;

        //****************************************************************
        // メッセージログ　出力　
        //********************************************************************
        public static void WriteLog(string sLogMsg)
        {
            // Forwards to SPInitF.WriteLog; the log lines from the checks below go through here.
            SPInitF.WriteLog(sLogMsg);
        }

        //********************************************************************
        // 認証データリード
        //********************************************************************
        public static int itDataGet(bool UpdateHW)
        {
            // Returns 0 only when the file loads, the version matches, the date and expiry checks
            // pass and at least one current MAC equals a stored one; otherwise it returns a
            // negative code. With UpdateHW true, a passing check also runs SpRunSet, which
            // restamps gbDATA in memory only, so saving needs a separate SpFileWrite. Init runs
            // first, so any values set earlier through SpSet are discarded.
            MessageBox.Show("itDataGet()-1");
            Init();
            MessageBox.Show("itDataGet()-2");
            int itVSN = 0;
            UInt64[] lgMAC = new UInt64[10];
            int itCnt = 0;
            int itMAC = 0;
            bool blRet = true;

            // SpFileRead also decodes the image. A missing or short file makes it return false.
            blRet = SpFileRead();
            MessageBox.Show("itDataGet()-3");
            if (!blRet)
            {
                WriteLog("認証情報がありません");
                return _SPERR_NOTFOUND;
            }


            MessageBox.Show("itDataGet()-4");
            // When the serial and the first MAC slot are both zero, SpParse binds the data to this
            // machine, so fresh data passes the hardware checks below on its first read.
            SpParse();

            MessageBox.Show("itDataGet()-5");
            // A version mismatch is reported with the same code as a missing file.
            if (_SP_VERSION != gPtVer)
            {
                WriteLog("バージョン誤り");
                return _SPERR_NOTFOUND;
            }

            DateTime dtDmy = DateTime.Now;
            // For example, month 3 and day 15 contribute 315 to this integer, added to the year
            // times 10000.
            int itToday = dtDmy.Year * 10000 + dtDmy.Month * 100 + dtDmy.Day;

            // gRunDt is the last run date stamped by SpRunSet, and a stored date later than today
            // is rejected. SpCombine writes 0 there, so freshly combined data always passes this
            // check.
            if (itToday < gRunDt) //2013/10/26 followfol
            {
                WriteLog("日付不整合");
                return _SPERR_NOTFOUND;
            }

            MessageBox.Show("itDataGet()-6");
            // The expiry logic runs only when a term date above 20010101 is set; zero or older
            // values go straight to the hardware check.
            if (gTrmDt > 20010101)
            {
                DateTime dtTrmDt;
                try
                {
                    // An invalid packed date, such as month 13, makes the DateTime constructor
                    // throw, and the method returns _SPERR_ELSE.
                    dtTrmDt = new DateTime(gTrmDt / 10000, (gTrmDt / 100) % 100, (gTrmDt % 100));
                }
                catch
                {
                    WriteLog("有効期限日付不正");
                    return _SPERR_ELSE;
                }
                // The recorded warning date falls back to the _ATCDT value and then to 20010101,
                // so a missing date never blocks the first warning. An unparsable date also
                // becomes 2001-01-01 below.
                if (gWarDt < 20010101) gWarDt = gAtcDt;
                if (gWarDt < 20010101) gWarDt = 20010101;
                DateTime dtWarDt;
                try
                {
                    dtWarDt = new DateTime(gWarDt / 10000, (gWarDt / 100) % 100, (gWarDt % 100));
                }
                catch
                {
                    dtWarDt = new DateTime(2001, 1, 1);
                }
                //----- 12 months before expiry
                DateTime dtStDt = MonthDayAdd(dtTrmDt, -12);
                DateTime dtEnDt = MonthDayAdd(dtStDt, 1);
                if (dtStDt <= dtDmy && dtDmy < dtEnDt && dtWarDt < dtStDt)
                {
                    gWarDt = dtStDt.Year * 10000 + dtStDt.Month * 100 + dtStDt.Day;
                    gWarMt = 12;
                }
                //----- 6 months before expiry
                dtStDt = MonthDayAdd(dtTrmDt, -6);
                dtEnDt = MonthDayAdd(dtStDt, 1);
                if (dtStDt <= dtDmy && dtDmy < dtEnDt && dtWarDt < dtStDt)
                {
                    gWarDt = dtStDt.Year * 10000 + dtStDt.Month * 100 + dtStDt.Day;
                    gWarMt = 6;
                }
                // ----- 3 months before expiry
                dtStDt = MonthDayAdd(dtTrmDt, -3);
                dtEnDt = MonthDayAdd(dtStDt, 1);
                if (dtStDt <= dtDmy && dtDmy < dtEnDt && dtWarDt < dtStDt)
                {
                    gWarDt = dtStDt.Year * 10000 + dtStDt.Month * 100 + dtStDt.Day;
                    gWarMt = 3;
                }
                // ----- 2 months before expiry
                dtStDt = MonthDayAdd(dtTrmDt, -2);
                dtEnDt = MonthDayAdd(dtStDt, 1);
                if (dtStDt <= dtDmy && dtDmy < dtEnDt && dtWarDt < dtStDt)
                {
                    gWarDt = dtStDt.Year * 10000 + dtStDt.Month * 100 + dtStDt.Day;
                    gWarMt = 2;
                }
                // ----- 1 month before expiry
                dtStDt = MonthDayAdd(dtTrmDt, -1);
                dtEnDt = MonthDayAdd(dtStDt, 1);
                if (dtStDt <= dtDmy && dtDmy < dtEnDt && dtWarDt < dtStDt)
                {
                    gWarDt = dtStDt.Year * 10000 + dtStDt.Month * 100 + dtStDt.Day;
                    gWarMt = 1;
                }
                // ----- within the month after expiry
                dtStDt = dtTrmDt;
                dtEnDt = MonthDayAdd(dtStDt, 1);
                if (dtStDt <= dtDmy && dtDmy < dtEnDt)
                {
                    gWarDt = dtStDt.Year * 10000 + dtStDt.Month * 100 + dtStDt.Day;
                    gWarMt = 99;
                }
                // -----
                dtTrmDt = MonthDayAdd(dtTrmDt, 1);
                if (dtDmy > dtTrmDt)
                {
                    gWarMt = 99;
                    WriteLog("有効期限");
                    return _SPERR_TERMINAL;
                }

            }

            MessageBox.Show("itDataGet()-7");

            // SpGetHWInfo returns true on every path, so its result carries no information here;
            // WMI or network errors surface as exceptions instead.
            blRet = SpGetHWInfo(ref itVSN, ref lgMAC);

            MessageBox.Show("itDataGet()-8");
            // The volume serial must match exactly before MAC values are compared.
            if (itVSN != gitVSN) return _SPERR_PC_VSN;


            MessageBox.Show("itDataGet()-9");
            // The check passes when any non-zero current MAC equals any stored slot. Empty stored
            // slots hold zero, and zero current values are skipped, so empty slots never match.
            for (itCnt = 0; itCnt < _MACTBL; itCnt++)
            {
                if (lgMAC[itCnt] != 0)
                {
                    for (itMAC = 0; itMAC < _MACTBL; itMAC++)
                    {
                        if (lgMAC[itCnt] == glgMAC[itMAC])
                        {
                            // SpRunSet always returns _SPERR_NOERR, so the result is the same
                            // either way; only gbDATA differs.
                            if (UpdateHW) return SpRunSet();
                            return _SPERR_NOERR;
                        }
                    }
                }
            }

            MessageBox.Show("itDataGet()-10");
            // Reached when no current MAC matched any stored value.
            return _SPERR_PC_MAC;
        }

        //********************************************************************
        // 日付操作
        //********************************************************************
        public static int SpRunSet()
        {
            // Binds the in-memory image to this machine. It overwrites the volume serial, merges
            // current MAC values into the stored table, stamps today as the run date, and writes
            // gWarDt, gAthDt and, if still zero, gAtcDt into gbDATA. The matching static fields
            // change too, but the file is not saved. SpParse calls it for unbound data, and
            // itDataGet calls it when UpdateHW is true.
            bool blRet = true;
            int itVSN = 0;
            int itCnt = 0;
            int itMac = 0;
            UInt64[] lgMac;
            byte[] btDummy = new byte[4];
            byte[] lgDmy = new byte[8];
            lgMac = new UInt64[10];
            blRet = SpGetHWInfo(ref itVSN, ref lgMac);
            gitVSN = itVSN;
            btDummy = BitConverter.GetBytes(gitVSN);
            btDummy.CopyTo(gbDATA, _VSNUM);
            // The merge stops at the first zero current value. Each value takes the first empty
            // stored slot unless an equal value is found earlier. Example: stored {A, B, 0, ...}
            // with current {B, C} finds B at slot 1 and puts C in slot 2. Once all ten slots hold
            // other values, a new MAC is dropped.
            for (itCnt = 0; itCnt < _MACTBL; itCnt++)
            {
                if (lgMac[itCnt] == 0) break;
                for (itMac = 0; itMac < _MACTBL; itMac++)
                {
                    if (glgMAC[itMac] == 0)
                    {
                        glgMAC[itMac] = lgMac[itCnt];
                        break;
                    }
                    else
                    {
                        if (glgMAC[itMac] == lgMac[itCnt])
                        {
                            break;
                        }
                    }
                }
            }
            // The cast to Int64 keeps the same eight bytes, so the ToUInt64 call in SpParse reads
            // the original value back.
            lgDmy = BitConverter.GetBytes((Int64)glgMAC[0]);
            lgDmy.CopyTo(gbDATA, _MACAT0);
            lgDmy = BitConverter.GetBytes((Int64)glgMAC[1]);
            lgDmy.CopyTo(gbDATA, _MACAT1);
            lgDmy = BitConverter.GetBytes((Int64)glgMAC[2]);
            lgDmy.CopyTo(gbDATA, _MACAT2);
            lgDmy = BitConverter.GetBytes((Int64)glgMAC[3]);
            lgDmy.CopyTo(gbDATA, _MACAT3);
            lgDmy = BitConverter.GetBytes((Int64)glgMAC[4]);
            lgDmy.CopyTo(gbDATA, _MACAT4);
            lgDmy = BitConverter.GetBytes((Int64)glgMAC[5]);
            lgDmy.CopyTo(gbDATA, _MACAT5);
            lgDmy = BitConverter.GetBytes((Int64)glgMAC[6]);
            lgDmy.CopyTo(gbDATA, _MACAT6);
            lgDmy = BitConverter.GetBytes((Int64)glgMAC[7]);
            lgDmy.CopyTo(gbDATA, _MACAT7);
            lgDmy = BitConverter.GetBytes((Int64)glgMAC[8]);
            lgDmy.CopyTo(gbDATA, _MACAT8);
            lgDmy = BitConverter.GetBytes((Int64)glgMAC[9]);
            lgDmy.CopyTo(gbDATA, _MACAT9);

            DateTime dtDmy = DateTime.Now;
            gRunDt = dtDmy.Year * 10000 + dtDmy.Month * 100 + dtDmy.Day;
            btDummy = BitConverter.GetBytes(gRunDt);
            btDummy.CopyTo(gbDATA, _RUNDT);
            // gWarDt carries any warning date itDataGet chose in this run, so once the data is
            // saved the next read does not repeat that window.
            btDummy = BitConverter.GetBytes(gWarDt);
            btDummy.CopyTo(gbDATA, _WARDT);

            btDummy = BitConverter.GetBytes(gAthDt);	//		2013/10/26 followfol
            btDummy.CopyTo(gbDATA, _ATHDT);

            // gAtcDt is filled only while it is zero, so the first stamped gAthDt stays in _ATCDT
            // from then on.
            if (gAtcDt == 0)
            {
                gAtcDt = gAthDt;
                btDummy = BitConverter.GetBytes(gAtcDt);
                btDummy.CopyTo(gbDATA, _ATCDT);
            }

            return _SPERR_NOERR;
        }

        //********************************************************************
        // 認証リード
        //********************************************************************
        public static bool SpFileRead()
        {
            // Loads Program.SPFile byte by byte into gbDATA. Bytes beyond _SPDATA_SIZE are
            // ignored, a shorter file returns false, and only a full image is decoded in place.
            // giCOUNT records how many bytes arrived.
            MessageBox.Show("SpFileRead()-1");
            int itRetData = 0;
            MessageBox.Show("SpFileRead()-2");
            // The logged folder is the current directory, which matters only when Program.SPFile
            // is a relative path.
            if (!File.Exists(Program.SPFile))
            {
                MessageBox.Show("SpFileRead()-2-1");
                WriteLog("DATA File Not Found:" + Directory.GetCurrentDirectory());
                return false;
            }
            MessageBox.Show("SpFileRead()-3");
            FileStream fs = new FileStream(Program.SPFile, FileMode.Open, FileAccess.Read);

            giCOUNT = 0;
            MessageBox.Show("SpFileRead()-4");
            // ReadByte returns -1 at end of file, and the break at the size limit keeps the index
            // inside gbDATA.
            while ((itRetData = fs.ReadByte()) != -1)
            {
                gbDATA[giCOUNT] = (byte)itRetData;
                giCOUNT++;
                if (giCOUNT == _SPDATA_SIZE) break;
            }
            MessageBox.Show("SpFileRead()-5");
            fs.Close();

            if (giCOUNT < _SPDATA_SIZE)
            {
                WriteLog("DATA File Too Short");
                return false;
            }
            MessageBox.Show("SpFileRead()-6");
            DeCryptData();
            MessageBox.Show("SpFileRead()-7");
            return true;
        }

        //********************************************************************
        // 認証ライト
        //********************************************************************
        public static bool SpFileWrite()
        {
            // Encodes a copy so gbDATA stays decoded for further use, and FileMode.Create replaces
            // any existing file. Only gbDATA is written, so callers must pack fields with
            // SpCombine or SpRunSet first. I/O errors are logged and rethrown, so the method never
            // returns false.
            Array.Copy(gbDATA, 0, gbBUFF, 0, _SPDATA_SIZE);
            EnCryptData();
            try
            {
                FileStream fs = new FileStream(Program.SPFile, FileMode.Create, FileAccess.Write);

                fs.Write(gbBUFF, 0, _SPDATA_SIZE);
                fs.Close();
            }
            catch (Exception ex)
            {
                WriteLog(ex.Message);
                throw;
            }
            return true;
        }

        //********************************************************************
        // ファイル復号化
        //********************************************************************
        public static void DeCryptData()
        {
            // Swaps the two nibbles of every byte whose index is not a multiple of 3, then inverts
            // all bits. Each step undoes itself and the two commute, so EnCryptData applies the
            // same transform to gbBUFF. Example: 0x12 at index 1 becomes 0x21, then 0xDE; run
            // again, 0xDE becomes 0xED, then 0x12. At index 0 only the inversion applies, so 0x12
            // becomes 0xED.
            int i = 0;
            byte bData = 0;
            for (i = 0; i < _SPDATA_SIZE; i++)
            {
                bData = gbDATA[i];
                if (i % 3 != 0) bData = (byte)((bData >> 4) | (bData << 4));
                gbDATA[i] = (byte)~bData;
            }
        }

        //********************************************************************
        // ファイル暗号化
        //********************************************************************
        public static void EnCryptData()
        {
            // Applies the same transform as DeCryptData, but to gbBUFF, which leaves gbDATA
            // decoded.
            int i = 0;
            byte bData = 0;
            for (i = 0; i < _SPDATA_SIZE; i++)
            {
                bData = gbBUFF[i];
                if (i % 3 != 0) bData = (byte)((bData >> 4) | (bData << 4));
                gbBUFF[i] = (byte)~bData;
            }
        }

        //********************************************************************
        // 認証データパース（発行データ）
        //********************************************************************
        public static void SpParse()
        {
            // Reads each field from its fixed offset in the decoded gbDATA through BitConverter,
            // in the machine's byte order, the same order SpCombine writes. The 8-byte scratch
            // array serves the MAC slots; the 4-byte reads use only its first half.
            byte[] btData = new byte[8];
            int i = 0;

            Array.Copy(gbDATA, _PTVER, btData, 0, 4);
            gPtVer = BitConverter.ToInt32(btData, 0);

            Array.Copy(gbDATA, _CPCD, btData, 0, 4);
            gCpCd = BitConverter.ToInt32(btData, 0);

            Array.Copy(gbDATA, _BRCD, btData, 0, 4);
            gBrCd = BitConverter.ToInt32(btData, 0);

            Array.Copy(gbDATA, _PCCD, btData, 0, 4);
            gPcCd = BitConverter.ToInt32(btData, 0);

            Array.Copy(gbDATA, _RUNDT, btData, 0, 4);
            gRunDt = BitConverter.ToInt32(btData, 0);

            Array.Copy(gbDATA, _WARDT, btData, 0, 4);
            gWarDt = BitConverter.ToInt32(btData, 0);

            Array.Copy(gbDATA, _TRMDT, btData, 0, 4);
            gTrmDt = BitConverter.ToInt32(btData, 0);

            Array.Copy(gbDATA, _ITVMT, btData, 0, 4);
            gItvMt = BitConverter.ToInt32(btData, 0);

            Array.Copy(gbDATA, _ATCDT, btData, 0, 4);	//0914 Add
            gAtcDt = BitConverter.ToInt32(btData, 0);	//0914 Add
            Array.Copy(gbDATA, _ATHDT, btData, 0, 4);	//0914 Add
            gAthDt = BitConverter.ToInt32(btData, 0);	//0914 Add
            for (i = 0; i < _SOFT_CNT; i++) SpParseSoft(i);

            // bstData starts zeroed, and the two 20-byte copies touch only its first 20 bytes, so
            // the rest decodes as NUL characters that Replace strips. Replace removes NUL anywhere
            // in the string, not only at the end. Code page 932 is the Windows Shift-JIS code
            // page.
            byte[] bstData = new byte[100];
            Array.Copy(gbDATA, _APXID, bstData, 0, 20);
            gApxId = System.Text.Encoding.GetEncoding(932).GetString(bstData).Replace("\0", "");

            Array.Copy(gbDATA, _SPMID, bstData, 0, 20);
            gSpmId = System.Text.Encoding.GetEncoding(932).GetString(bstData).Replace("\0", "");

            Array.Copy(gbDATA, _REMARK, bstData, 0, 100);
            gRemark = System.Text.Encoding.GetEncoding(932).GetString(bstData).Replace("\0", "");

            Array.Copy(gbDATA, _VSNUM, btData, 0, 4);
            gitVSN = BitConverter.ToInt32(btData, 0);

            Array.Copy(gbDATA, _MACAT0, btData, 0, 8);
            glgMAC[0] = BitConverter.ToUInt64(btData, 0);
            Array.Copy(gbDATA, _MACAT1, btData, 0, 8);
            glgMAC[1] = BitConverter.ToUInt64(btData, 0);
            Array.Copy(gbDATA, _MACAT2, btData, 0, 8);
            glgMAC[2] = BitConverter.ToUInt64(btData, 0);
            Array.Copy(gbDATA, _MACAT3, btData, 0, 8);
            glgMAC[3] = BitConverter.ToUInt64(btData, 0);
            Array.Copy(gbDATA, _MACAT4, btData, 0, 8);
            glgMAC[4] = BitConverter.ToUInt64(btData, 0);
            Array.Copy(gbDATA, _MACAT5, btData, 0, 8);
            glgMAC[5] = BitConverter.ToUInt64(btData, 0);
            Array.Copy(gbDATA, _MACAT6, btData, 0, 8);
            glgMAC[6] = BitConverter.ToUInt64(btData, 0);
            Array.Copy(gbDATA, _MACAT7, btData, 0, 8);
            glgMAC[7] = BitConverter.ToUInt64(btData, 0);
            Array.Copy(gbDATA, _MACAT8, btData, 0, 8);
            glgMAC[8] = BitConverter.ToUInt64(btData, 0);
            Array.Copy(gbDATA, _MACAT9, btData, 0, 8);
            glgMAC[9] = BitConverter.ToUInt64(btData, 0);

            // A zero serial together with an empty first MAC slot marks data that is not yet
            // bound. SpRunSet writes this machine's identity into gbDATA, and the slots are read
            // back so the fields match the image. This also stamps today's run date in memory.
            if (gitVSN == 0 && glgMAC[0] == 0)
            {
                SpRunSet();

                Array.Copy(gbDATA, _VSNUM, btData, 0, 4);
                gitVSN = BitConverter.ToInt32(btData, 0);

                Array.Copy(gbDATA, _MACAT0, btData, 0, 8);
                glgMAC[0] = BitConverter.ToUInt64(btData, 0);
                Array.Copy(gbDATA, _MACAT1, btData, 0, 8);
                glgMAC[1] = BitConverter.ToUInt64(btData, 0);
                Array.Copy(gbDATA, _MACAT2, btData, 0, 8);
                glgMAC[2] = BitConverter.ToUInt64(btData, 0);
                Array.Copy(gbDATA, _MACAT3, btData, 0, 8);
                glgMAC[3] = BitConverter.ToUInt64(btData, 0);
                Array.Copy(gbDATA, _MACAT4, btData, 0, 8);
                glgMAC[4] = BitConverter.ToUInt64(btData, 0);
                Array.Copy(gbDATA, _MACAT5, btData, 0, 8);
                glgMAC[5] = BitConverter.ToUInt64(btData, 0);
                Array.Copy(gbDATA, _MACAT6, btData, 0, 8);
                glgMAC[6] = BitConverter.ToUInt64(btData, 0);
                Array.Copy(gbDATA, _MACAT7, btData, 0, 8);
                glgMAC[7] = BitConverter.ToUInt64(btData, 0);
                Array.Copy(gbDATA, _MACAT8, btData, 0, 8);
                glgMAC[8] = BitConverter.ToUInt64(btData, 0);
                Array.Copy(gbDATA, _MACAT9, btData, 0, 8);
                glgMAC[9] = BitConverter.ToUInt64(btData, 0);
            }
        }

        private static void SpParseSoft(int itSoftCnt)
        {
            byte[] btData = new byte[4];
            int i = 0;
            // Slot n starts at 128 + n * 220. For slot 2 that is 568, with options at 588, 592 and
            // on up to 784, the last option; the slot ends at 788, where slot 3 begins.
            int itMinCnt = _SINFO + itSoftCnt * _SINFO_SIZE;
            Array.Copy(gbDATA, itMinCnt, btData, 0, 4);
            gSoft[itSoftCnt] = BitConverter.ToInt32(btData, 0);

            Array.Copy(gbDATA, itMinCnt + 4, btData, 0, 4);
            gType[itSoftCnt] = BitConverter.ToInt32(btData, 0);

            Array.Copy(gbDATA, itMinCnt + 8, btData, 0, 4);
            gModel[itSoftCnt] = BitConverter.ToInt32(btData, 0);

            Array.Copy(gbDATA, itMinCnt + 12, btData, 0, 4);
            gSInsDt[itSoftCnt] = BitConverter.ToInt32(btData, 0);

            Array.Copy(gbDATA, itMinCnt + 16, btData, 0, 4);
            gSTrmDt[itSoftCnt] = BitConverter.ToInt32(btData, 0);
            i = 0;
            while (i < _OPTION_CNT)
            {
                Array.Copy(gbDATA, itMinCnt + 0x14 + i * 4, btData, 0, 4);	//															2013/10/26 followfol  inserted
                gOptCd[itSoftCnt, i] = BitConverter.ToInt32(btData, 0);
                i++;
            }
        }

        //********************************************************************
        // 認証データS e t ( 認証情報 ) 
        //********************************************************************
        public static void SpSet(int itTokCd, int itBrCd, int itPcCd, int itWarDt, int itTrmDt, int itItvMt)
        {
            // Sets header fields in memory only; nothing reaches gbDATA until SpCombine runs.
            // itTokCd is stored as the _CPCD value.
            gCpCd = itTokCd;
            gBrCd = itBrCd;
            gPcCd = itPcCd;
            gWarDt = itWarDt;
            gTrmDt = itTrmDt;
            gItvMt = itItvMt;
        }

        //********************************************************************
        // 認証データｓｅｔ（ソフト・　
        //********************************************************************
        public static void SpSet(int itNo, int itSoft, int itType, int itModel, int itSInst, int itSTerm, int[] itOption)
        {
            // itNo must be 0 to 9 and itOption must hold at least 50 entries, or the indexing
            // throws. Only the first 50 options are used.
            int i = 0;
            gSoft[itNo] = itSoft;
            gType[itNo] = itType;
            gModel[itNo] = itModel;
            gSInsDt[itNo] = itSInst;
            gSTrmDt[itNo] = itSTerm;
            for (i = 0; i < _OPTION_CNT; i++) gOptCd[itNo, i] = itOption[i];
        }

        //********************************************************************
        // 認証データ結合、
        //********************************************************************
        public static void SpCombine()
        {
            // Packs all fields into gbDATA at the offsets SpParse reads. It always writes
            // _SP_VERSION and a zero run date, so the next itDataGet passes the run-date check
            // until SpRunSet records a real one. SpFileWrite saves the result.
            byte[] btData = new byte[4];
            byte[] lgData = new byte[8];
            byte[] btBuff1 = new byte[20];
            byte[] btBuff2 = new byte[100];
            int i = 0;

            btData = BitConverter.GetBytes(_SP_VERSION);
            btData.CopyTo(gbDATA, _PTVER);

            btData = BitConverter.GetBytes(gAtcDt);	//0914 Add
            btData.CopyTo(gbDATA, _ATCDT);				//0914 Add

            btData = BitConverter.GetBytes(gCpCd);
            btData.CopyTo(gbDATA, _CPCD);
            btData = BitConverter.GetBytes(gBrCd);
            btData.CopyTo(gbDATA, _BRCD);
            btData = BitConverter.GetBytes(gPcCd);
            btData.CopyTo(gbDATA, _PCCD);
            btData = BitConverter.GetBytes(0);
            btData.CopyTo(gbDATA, _RUNDT);
            btData = BitConverter.GetBytes(gAthDt);	//0914 Add
            btData.CopyTo(gbDATA, _ATHDT);				//0914 Add
            btData = BitConverter.GetBytes(gWarDt);
            btData.CopyTo(gbDATA, _WARDT);
            btData = BitConverter.GetBytes(gTrmDt);
            btData.CopyTo(gbDATA, _TRMDT);
            btData = BitConverter.GetBytes(gItvMt);
            btData.CopyTo(gbDATA, _ITVMT);

            for (i = 0; i < _SOFT_CNT; i++) SpCombineSoft(i);

            // Each id is expected to fit its 20-byte field (100 bytes for the remark), matching
            // what SpParse reads back.
            btBuff1 = System.Text.Encoding.GetEncoding(932).GetBytes(gApxId);
            btBuff1.CopyTo(gbDATA, _APXID);
            btBuff1 = System.Text.Encoding.GetEncoding(932).GetBytes(gSpmId);
            btBuff1.CopyTo(gbDATA, _SPMID);
            btBuff2 = System.Text.Encoding.GetEncoding(932).GetBytes(gRemark);
            btBuff2.CopyTo(gbDATA, _REMARK);

            // Hardware identity is written from the static fields as they stand. If they are still
            // zero, SpParse treats the written data as unbound and binds it on its next read.
            btData = BitConverter.GetBytes(gitVSN);
            btData.CopyTo(gbDATA, _VSNUM);
            lgData = BitConverter.GetBytes((Int64)glgMAC[0]);
            lgData.CopyTo(gbDATA, _MACAT0);
            lgData = BitConverter.GetBytes((Int64)glgMAC[1]);
            lgData.CopyTo(gbDATA, _MACAT1);
            lgData = BitConverter.GetBytes((Int64)glgMAC[2]);
            lgData.CopyTo(gbDATA, _MACAT2);
            lgData = BitConverter.GetBytes((Int64)glgMAC[3]);
            lgData.CopyTo(gbDATA, _MACAT3);
            lgData = BitConverter.GetBytes((Int64)glgMAC[4]);
            lgData.CopyTo(gbDATA, _MACAT4);
            lgData = BitConverter.GetBytes((Int64)glgMAC[5]);
            lgData.CopyTo(gbDATA, _MACAT5);
            lgData = BitConverter.GetBytes((Int64)glgMAC[6]);
            lgData.CopyTo(gbDATA, _MACAT6);
            lgData = BitConverter.GetBytes((Int64)glgMAC[7]);
            lgData.CopyTo(gbDATA, _MACAT7);
            lgData = BitConverter.GetBytes((Int64)glgMAC[8]);
            lgData.CopyTo(gbDATA, _MACAT8);
            lgData = BitConverter.GetBytes((Int64)glgMAC[9]);
            lgData.CopyTo(gbDATA, _MACAT9);
        }

        //********************************************************************
        // 認証データ結合（ソフト情報　
        //********************************************************************
        private static void SpCombineSoft(int itSoftCnt)
        {
            // Mirrors SpParseSoft, with the same slot start of 128 + n * 220 and the same relative
            // offsets, so a slot written here reads back unchanged.
            byte[] btData = new byte[4];
            int i = 0;
            int itMinCnt = _SINFO + itSoftCnt * _SINFO_SIZE;

            btData = BitConverter.GetBytes(gSoft[itSoftCnt]);
            btData.CopyTo(gbDATA, itMinCnt);

            btData = BitConverter.GetBytes(gType[itSoftCnt]);
            btData.CopyTo(gbDATA, itMinCnt + 4);

            btData = BitConverter.GetBytes(gModel[itSoftCnt]);
            btData.CopyTo(gbDATA, itMinCnt + 8);

            btData = BitConverter.GetBytes(gSInsDt[itSoftCnt]);
            btData.CopyTo(gbDATA, itMinCnt + 12);

            btData = BitConverter.GetBytes(gSTrmDt[itSoftCnt]);
            btData.CopyTo(gbDATA, itMinCnt + 16);
            for (i = 0; i < _OPTION_CNT; i++)
            {
                btData = BitConverter.GetBytes(gOptCd[itSoftCnt, i]);
                btData.CopyTo(gbDATA, itMinCnt + 0x14 + i * 4); // 												 2013/10/26 followfol  inserted
            }
        }

        //********************************************************************
        // H/W情報取得
        //********************************************************************
        public static bool SpGetHWInfo(ref int itVSN, ref UInt64[] lgMAC)
        {
            // Reads the C: volume serial through WMI and collects up to ten MAC values from the
            // network interfaces in enumeration order, filling lgMAC from index 0. Entries past
            // the last found value keep what the caller passed, and both callers here pass new
            // zeroed arrays. The method returns true on every path.
            bool blRet = true;
            int itMACCnt = 0;
            string strVSNum = "";
            byte[] btDummy = new byte[8];

            //#### C Drive VolumeSerial Get ####
            ManagementObject mo = new ManagementObject("Win32_LogicalDisk.DeviceID='C:'");

            // Volume Serial No
            strVSNum = mo["VolumeSerialNumber"].ToString();
            // The serial string is parsed as hex. With base 16, Convert.ToInt32 treats eight
            // digits as a two's complement value, so serials from 80000000 upward become negative,
            // the same way on every read. Example: "0000001A" gives 26.
            itVSN = Convert.ToInt32(strVSNum, 16);

            // IP Info
            System.Net.NetworkInformation.IPGlobalProperties ipGP =
                System.Net.NetworkInformation.IPGlobalProperties.GetIPGlobalProperties();

            // Network interface
            System.Net.NetworkInformation.NetworkInterface[] nis =
                System.Net.NetworkInformation.NetworkInterface.GetAllNetworkInterfaces();

            // No Active interface
            if (nis == null || nis.Length < 1)
            {
                // With no interfaces the caller's table is cleared, and itDataGet then finds no
                // MAC match.
                Array.Clear(lgMAC, 0, lgMAC.Length);
            }
            else
            {
                // MAC Get
                foreach (System.Net.NetworkInformation.NetworkInterface ni in nis)
                {
                    System.Net.NetworkInformation.PhysicalAddress pa = ni.GetPhysicalAddress();
                    byte[] addressBytes = pa.GetAddressBytes();
                    if (addressBytes.Length > 0)
                    {
                        // The address bytes go into the low bytes of an 8-byte buffer that is read
                        // as UInt64; a 6-byte address fills bytes 0 to 5.
                        Array.Copy(addressBytes, 0, btDummy, 0, addressBytes.Length);
                        UInt64 dmy = BitConverter.ToUInt64(btDummy, 0);
                        // Zero values and values equal to the constant are not recorded.
                        // Collection stops at ten (0x0a), matching _MACTBL.
                        if (dmy != 0)
                        {
                            if (dmy != 16140901064495857664)
                            {
                                lgMAC[itMACCnt] = dmy;
                                itMACCnt++;
                                if (itMACCnt == 0x0a) break;
                            }
                        }
                    }
                }
            }
            return blRet;
        }

        //****************************************************************************
        //									dtVal年月日　計算　iMon月　加算		2013/10/26 followfol
        //****************************************************************************
        public static DateTime MonthDayAdd(DateTime dtVal, int iMon, int iDay = 0)
        {
            // Adds iMon months, then iDay days. When iDay is zero and the resulting day is above
            // 27, the date moves to the last day of its month. Example: the 28th plus one month
            // lands on the 28th, which becomes the 30th or 31st of that month, while the 15th
            // stays the 15th. A non-zero iDay skips this snapping.
            DateTime dtMonAdd = dtVal.AddMonths(iMon);
            DateTime dtDayAdd = dtMonAdd.AddDays(iDay); ;

            if (iDay == 0 && dtDayAdd.Day > 27)	//2013/10/26 followfol
            {
                DateTime dtMonChk = new DateTime(dtDayAdd.Year, dtDayAdd.Month, 1);
                dtMonChk = dtMonChk.AddMonths(1);	//							  		2013/10/26 followfol
                DateTime dtDayChk = dtMonChk.AddDays(-1);	//							  		2013/10/26 followfol
                dtDayAdd = dtDayChk;	//							  		2013/10/26 followfol

            }
            return dtDayAdd;
        }



        //********************************************************************
        // パブリック変数の初期化を行う。					2013/10/26 followfol Clear
        //********************************************************************
        public static void Init()
        {
            // Resets every static field to its starting value, replacing arrays with new ones and
            // returning gWarMt to -1. itDataGet calls this first, so each check starts from an
            // empty state.
            gCurFol = false;
            gbDATA = new byte[_SPDATA_SIZE];
            gbBUFF = new byte[_SPDATA_SIZE];
            giCOUNT = 0;
            gRet = 0;
            gPtVer = 0;
            gCpCd = 0;
            gBrCd = 0;
            gPcCd = 0;
            gInsDt = 0;
            gRunDt = 0;
            gWarDt = 0;
            gWarMt = -1;
            gTrmDt = 0;
            gItvMt = 0;
            gitVSN = 0;
            glgMAC = new UInt64[10];
            gAtcDt = 0;
            gAthDt = 0;

            gSoft = new int[10];
            gType = new int[10];
            gModel = new int[10];
            gSInsDt = new int[10];
            gSTrmDt = new int[10];
            gOptCd = new int[10, _OPTION_CNT];
            gApxId = "";
            gSpmId = "";
            gRemark = "";
        }
    }
}
