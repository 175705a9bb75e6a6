/*
 * Wraps a few Windows networking calls as static and instance helpers. They cover resolving a
 * host's addresses through DNS, asking for a remote MAC address over ARP, and listing a server's
 * share names at info level 0. The share listing has the API allocate its result buffer, copies
 * each entry's name into managed strings and frees the buffer afterwards.
 */
using System;
using System.Text;
using System.Net;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace ZalmeTo {
  class ClsNetwork {
    [DllImport("iphlpapi.dll", ExactSpelling = true, SetLastError = true)]
    public static extern int SendARP(UInt32 DestIP, UInt32 SrcIP, [Out] Byte[] pMacAddr, ref Int32 PhyAddrLen);

    [DllImport("iphlpapi.dll", SetLastError = true)]
    public static extern int GetAdaptersInfo(byte[] ip, ref int size);

    public const byte IP_MAX_NUM = 255;
    public const byte MAC_MAX_SIZE = 6;

    /// <summary>
    /// ホスト名、アドレスの取得
    /// </summary>
    public static System.Net.IPAddress[] getIPAddress(string aHost) {
      return System.Net.Dns.GetHostEntry(aHost).AddressList;
    }
    /// <summary>
    /// ネットワークのIPアドレスからMACアドレスを取得
    /// </summary>
    public static int GetMacAddress(string aIP, ref Byte[] macAddr) {
      //パケットを送信する宛先IPアドレスのセット
      byte[] bBuf = Encoding.ASCII.GetBytes(aIP);

      //Char配列をUInt32型に変換
      UInt32 DestIP = Wrapper.inet_addr(bBuf);

      //byte[]格納領域の作成
      macAddr = new byte[MAC_MAX_SIZE];     // バイト型

      //配列のサイズをセット
      int macLength = MAC_MAX_SIZE;
      // The source address 0 lets the system choose the interface. macLength goes in as the buffer
      // size and comes back as the number of bytes written.
      int ret = SendARP(DestIP, 0, macAddr, ref macLength);
      return (ret);
    }
    /// <summary>
    /// IPアドレスで指定したコンピュータの記録情報・共有フォルダを取得
    /// </summary>
    /// <param name="aIP">IPアドレス</param>
    /// <returns>共有名</returns>
    public string[] GetSharedFolder(string aIP) {

      // フォルダのインスタンス化
      List<String> fldList = null;
      fldList = new List<String>();      

      int EntriesRead = 0;           // 列挙出来た数
      int TotalEntries = 0;          // バッファにおさまりきらない数
      int resume_handle = 0;
      int shareInfo0Length = Marshal.SizeOf(typeof(SHARE_INFO_0));
      const int NERR_Success = 0;
      // The all-ones value asks NetShareEnum to allocate a buffer large enough for every entry in
      // one call.
      const uint MAX_PREFERRED_LENGTH = unchecked((uint)-1);

      IntPtr bufPtr = IntPtr.Zero;  // バッファ

      StringBuilder server = new StringBuilder(aIP);

      // 共有リソースの列挙
      int ret = NetShareEnum(server,       //サーバ
        0,              // level  NetShareInfo 情報
                       ref bufPtr,     // バッファ
        MAX_PREFERRED_LENGTH,       // なるべく全部
                       ref EntriesRead,// 列挙出来た数
                       ref TotalEntries,// バッファにおさまりきらない数
                       ref resume_handle);  // きっと使わない

      // 成功
      if (ret == NERR_Success) {
        IntPtr currentPtr = bufPtr;
        for (int i = 0; i < EntriesRead; i++) {
          // 情報をプッシュ
          SHARE_INFO_0 shareInfo = (SHARE_INFO_0)Marshal.
              PtrToStructure(currentPtr, typeof(SHARE_INFO_0));
          fldList.Add(shareInfo.shi0_netname);
          // 次へ
          currentPtr = new IntPtr(currentPtr.ToInt64() + shareInfo0Length);
        }
        // バッファを解放
        NetApiBufferFree(bufPtr);
      }
      // 失敗
      else {
        // 内訳を探らないとエラー番号はMSDN見てコメントするしかないので
        fldList.Add("失敗 = " + ret);
      }
      //リターン変数の定義
      String[] ret_sFldName = fldList.ToArray();
      fldList.Clear();
      fldList = null;
      return ret_sFldName;
    }
    [DllImport("Netapi32.dll", CharSet = CharSet.Unicode)]
    private static extern int
                NetShareEnum(StringBuilder ServerName, int level,
                ref IntPtr bufPtr, uint prefmaxlen,
                ref int entriesread, ref int totalentries, ref int resume_handle);

    //リソースの開放
    [DllImport("Netapi32.dll", CharSet = CharSet.Unicode)]
    private static extern int NetApiBufferFree(IntPtr buf);


    // Shareinfo level 0用の構造体
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    private struct SHARE_INFO_0 {
      /// <summary>
      /// Marshalled from a pointer to a Unicode string, so the struct is one pointer wide in native
      /// memory.
      /// </summary>
      public String shi0_netname;
    }
  }
}
