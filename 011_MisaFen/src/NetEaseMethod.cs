/*
 * Registers, logs in to and runs a NIM instant-messaging session for the current user, and
 * connects it to the app's chat window, pop-up panels and local `lhmessage` table.
 * `loginNetEaseMessage` must run first: it registers an account through the project servlet when
 * none is stored, logs in, and on success subscribes the receive, send-completion, download and
 * kick-out callbacks. Incoming text is turned into an `LHMessage` at once. Image, audio, video and
 * file messages are parked in `netEaseMessageHashTable` (sender id → client message id → message)
 * until their file exists locally; then they are renamed, saved and shown on the UI thread. The
 * send methods build one SDK message, address it to each comma-separated recipient as
 * `projectId@gpsId`, and store one `lhmessage` row per recipient.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections;
using System.Data;
using NIM;
using System.IO;
using TestTab;
using System.Drawing;
using System.Windows.Forms;
using MisaFen.Module;
using NIM.Session;
using Newtonsoft.Json;

namespace MisaFen
{
    /// <summary>
    /// All members are static, so the process holds one messaging session, one chat window and one
    /// set of pending-message tables. Every caller shares them.
    /// </summary>
    public class NetEaseMethod
    {
        //存储网易云消息窗体Hashtable
        private static Hashtable netEasePagessHashTable;
        //存储网易云消息Hashtable
        private static Hashtable netEaseMessageHashTable;
        //单例网易云消息聊天窗体
        private static ChatWindow chatWindow;
        //存储网易消息类型Hashtable
        private static Hashtable netEaseMessageTypeHashTable;
        /// <summary>
        /// Duration stamped onto outgoing audio messages. It starts at 0, and the caller must set
        /// it before calling `sendNetEaseAudioMessage`, because that method reads it as is.
        /// </summary>
        public static int audioDuration = 0;
        /// <summary>
        /// 注册网易消息ID
        /// </summary>
        /// <param name="gpsId"></param>
        /// <returns></returns>
        public static LHGpsPower registNetEaseMessageId(string gpsId, string name)
        {
            // Registration goes to the power server of the current project. The form body carries
            // the project id, the app key and secret, the user's gpsId and display name.
            string url = "http://" + StaticUtil.lhproject.serverForPower + "/SolvoriaCenter/servlet/RegistNetEaseMsg";
            string param = "projectId=" + StaticUtil.lhproject.projectId;
            param += "&appKey=" + StaticUtil.lhproject.msgKey;
            param += "&appSecret=" + StaticUtil.lhproject.msgSecret;
            param += "&gpsId=" + gpsId;
            param += "&name=" + name;
            string msg = StaticUtil.requestServlet(url, param);
            // A null reply, a reply starting with "-1", or the literal "servletFalse" is treated
            // as a transport or servlet failure before any JSON parsing is tried.
            if (msg == null || msg.StartsWith("-1") || msg.Equals("servletFalse"))
            {
                MessageBox.Show("注册网易云消息帐号失败，请检查网络或联系系统管理员。");
                LHLog.WriteLine("注册网易云消息返回：" + msg);
                return null;
            }
            try
            {
                // A null or malformed reply, or a null `code`, throws here or on the next line.
                // The catch below turns that into the same failure message and a null return.
                NetEaseMsgRegistObj result = JsonConvert.DeserializeObject<NetEaseMsgRegistObj>(msg);
                if(result.code.Equals("200"))
                {
                    // Code "200" means a new account was created. The returned accid, name and
                    // token are persisted through `saveNetCount`.
                    return saveNetCount(gpsId, result);
                }
                else if(result.code.Equals("414"))
                {
                    // Code "414" with a description starting "already register" means the account
                    // exists. The same parameters are then posted to the token servlet to fetch
                    // its current credentials. Any other 414 description falls through to the
                    // generic failure.
                    if(result.desc!=null&&result.desc.StartsWith("already register"))
                    {
                        url = "http://" + StaticUtil.lhproject.serverForPower + "/SolvoriaCenter/servlet/GetNetEaseMsgToken";
                        msg = StaticUtil.requestServlet(url, param);
                        if (msg == null || msg.StartsWith("-1") || msg.Equals("servletFalse"))
                        {
                            MessageBox.Show("注册网易云消息帐号失败，请检查网络或联系系统管理员。");
                            LHLog.WriteLine("注册网易云消息返回：" + msg);
                            return null;
                        }
                        // The token reply is parsed into the same shape as a registration reply,
                        // so `saveNetCount` can store it the same way.
                        result = JsonConvert.DeserializeObject<NetEaseMsgRegistObj>(msg);
                        if (result.code.Equals("200"))
                        {
                            return saveNetCount(gpsId, result);
                        }
                        MessageBox.Show("注册网易云消息帐号失败，请检查网络或联系系统管理员。");
                        LHLog.WriteLine("注册网易云消息返回：" + msg);
                        return null;
                    }
                }
                // Reached for every code other than 200 and for a 414 without the "already
                // register" description. The raw reply is logged for diagnosis.
                MessageBox.Show("注册网易云消息帐号失败，请检查网络或联系系统管理员。");
                LHLog.WriteLine("注册网易云消息返回：" + msg);
                return null;
            }
            catch (Exception ex)
            {
                MessageBox.Show("注册网易云消息帐号失败，请检查网络或联系系统管理员。");
                LHLog.WriteLine("注册网易云消息返回：" + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Merges freshly issued messaging credentials into the user's existing `lhgpspower` row
        /// and writes it to the server first, then to the local database. When called from
        /// `registNetEaseMessageId`, an empty query result makes `Rows[0]` throw, and that caller's
        /// catch reports it.
        /// </summary>
        private static LHGpsPower saveNetCount(string gpsid, NetEaseMsgRegistObj result)
        {
            LHGpsPower lhpower = new LHGpsPower();
            lhpower.id = new LhgpspowerId();
            // The gpsId is escaped by doubling single quotes. The project key comes from
            // `StaticUtil.softID`, not from `lhproject.projectId`.
            string sql = "select * from lhgpspower where gpsid='" + escapeSqlValue(gpsid) + "' and projectId='" + StaticUtil.softID + "'";
            DataTable dt = LHSql.GetDataTable(sql);
            DataRow dr = dt.Rows[0];
            // The row is copied into both the entity and its composite id object, so the save
            // below targets the same row.
            StaticUtil.instanceObjFromRow(lhpower, dr);
            StaticUtil.instanceObjFromRow(lhpower.id, dr);
            lhpower.msgAccid = result.info.accid;
            lhpower.msgName = result.info.name;
            lhpower.msgToken = result.info.token;
            lhpower.modifytm = StaticUtil.getCurrentDate2();
            lhpower.modifyUserId = StaticUtil.lhgpsInfo.gpsId;
            lhpower.modifyUserName = StaticUtil.lhgpsInfo.owner;
            // The server save comes first on purpose. An empty or null reply aborts with a null
            // return before the local copy is touched, so the local row never holds credentials
            // the server rejected.
            string temp = SoldeTec.saveOrUpdateInstanceToServer(lhpower, "lhgpspower");
            if (temp == null || temp.Length == 0)
            {
                MessageBox.Show("网易云注册信息提交服务器失败，不能发送消息！");
                return null;
            }
            // The local upsert is keyed on gpsid and projectId.
            LHSql.SaveInstanceToDB(lhpower, "lhgpspower", new string[] { "gpsid", "projectId" });
            return lhpower;
        }

        /// <summary>
        /// 登录网易云消息
        /// </summary>
        public static void loginNetEaseMessage()
        {
            // The SDK must be initialised with the project's app key before any login or
            // registration result can be used.
            NIM.ClientAPI.Init(StaticUtil.lhproject.msgKey, "NIMCSharpDemo",null, null);
            // With no stored accid, an account is registered or recovered and its accid and token
            // are copied into the shared power object the send methods check.
            if (string.IsNullOrWhiteSpace(StaticUtil.lhgpsPowner.msgAccid))
            {
                LHGpsPower tempObj = registNetEaseMessageId(StaticUtil.lhgpsInfo.gpsId, StaticUtil.lhgpsInfo.owner);
                if(tempObj != null)
                {
                    StaticUtil.lhgpsPowner.msgAccid = tempObj.msgAccid;
                    StaticUtil.lhgpsPowner.msgToken = tempObj.msgToken;
                }
            }
            // If registration also failed there is nothing to log in with. The method returns
            // before the tables are created, so `netEasePagessHashTable` stays null until
            // `addPage` creates it.
            if (string.IsNullOrWhiteSpace(StaticUtil.lhgpsPowner.msgAccid))
            {
                return;
            }
            // Login is asynchronous. All callback wiring waits for `HandleLoginResult` to report
            // success.
            NIM.ClientAPI.Login(StaticUtil.lhproject.msgKey, StaticUtil.lhgpsPowner.msgAccid, StaticUtil.lhgpsPowner.msgToken,
                new ClientAPI.LoginResultDelegate(HandleLoginResult));
            string str = "登陆云服务：msgKey:" + StaticUtil.lhproject.msgKey + "msgAccid:" + StaticUtil.lhgpsPowner.msgAccid;
            // New tables are created on every login, so messages still waiting from an earlier
            // session are discarded.
            netEasePagessHashTable = new Hashtable();
            netEaseMessageHashTable = new Hashtable();
            LHLog.WriteLine(str);
        }

        /// <summary>
        /// Runs on the SDK's callback thread. Only the final login step is acted on; progress steps
        /// are ignored.
        /// </summary>
        private static void HandleLoginResult(NIMLoginResult result)
        {
            if (result.LoginStep == NIMLoginStep.kNIMLoginStepLogin)
            {
                if (result.Code == ResponseCode.kNIMResSuccess)
                {
                    /////登陆成功/////
                    TalkAPI.OnReceiveMessageHandler = null;
                    TalkAPI.OnReceiveMessageHandler -= ReceiveMessageHandler;
                    TalkAPI.OnReceiveMessageHandler += ReceiveMessageHandler;

                    // Removing before adding keeps repeated logins from delivering each send
                    // result twice.
                    TalkAPI.OnSendMessageCompleted -= SendMessageResultHandler;
                    TalkAPI.OnSendMessageCompleted += SendMessageResultHandler;


                    // Downloads from any source, including ones the SDK starts by itself for image
                    // and audio attachments, arrive in `DownloadHandler`, which completes pending
                    // media messages.
                    NIM.Nos.NosAPI.RegDownloadCb(DownloadHandler);

                    // On kick-out a local system notice addressed to the current user is built and
                    // shown as an auto-closing panel. Nothing is saved to the database.
                    ClientAPI.RegKickoutCb(r => {
                        LHMessage msg = new LHMessage();
                        msg.contentType = "0";
                        msg.receiveId = StaticUtil.lhgpsInfo.gpsId;
                        msg.receiveName = StaticUtil.lhgpsInfo.owner;
                        msg.sendId = "1111";
                        msg.sendName = "系统消息";
                        msg.messageContent = "云消息帐号被踢下线，请注意帐号安全。";
                        msg.sendTm = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff");
                        NeteaseMessagePanel tempPanel = new NeteaseMessagePanel(msg);
                        tempPanel.autoShowAndClosed();
                    });
                    TalkAPI.RegReceiveBatchMessagesCb(list =>
                    {
                    });
                    NIMDemo.MultimediaHandler.setParent(StaticUtil.mainForm);
                    // Video chat is set up only after a successful login. `realVideoChart` depends
                    // on this initialisation.
                    isSetup = VChatAPI.Init();
                    _multimediaHandler = new NIMDemo.MultimediaHandler(StaticUtil.mainForm);
                    NIMDemo.MultimediaHandler.InitVChatInfo();
                }
                else if (result.Code == ResponseCode.kNIMResUidPassError)//password error.
                {
                    // A credential error re-runs registration, which takes the "already register"
                    // path and saves the refreshed token through `saveNetCount`. The return value
                    // is not used here.
                    registNetEaseMessageId(StaticUtil.lhgpsInfo.gpsId, StaticUtil.lhgpsInfo.owner);
                }
            }
        }
        /// <summary>
        /// Receives the SDK's send-completion report for every outgoing message. Only failed sends
        /// to one specific talk id reach the UI-thread invoke below.
        /// </summary>
        private static void SendMessageResultHandler(object sender, MessageArcEventArgs args)
        {
            if (args.ArcInfo.Response != ResponseCode.kNIMResSuccess)
            {
                if (args.ArcInfo.TalkId == "dalvotec@")
                {
                    Action a = new Action(() =>
                    {
                    });
                    StaticUtil.mainForm.Invoke(a);
                }
            }
        }

        /// <summary>
        /// Entry point for every incoming message, on the SDK's thread. Text is finished at once;
        /// media is parked by sender and client message id until its file is on disk. Any
        /// exception, such as a sender id without '@' or a duplicate message id, is swallowed, and
        /// that message is dropped.
        /// </summary>
        private static void ReceiveMessageHandler(object sender, NIMReceiveMessageEventArgs args)
        {
            try
            {
                if (args.Message != null)
                {
                    // Sender ids have the form `projectId@gpsId`, as built by the send methods.
                    // The last '@' segment is the gpsId used as the table key. For example,
                    // "P1@G7" gives "G7".
                    string sendId = args.Message.MessageContent.SenderID.Split(new char[] { '@' }).Last();
                    string msgID = args.Message.MessageContent.ClientMsgID;
                    LHMessage msgObj = null;
                    bool isText = false;
                    // The table is created here as well because a message can arrive before
                    // `loginNetEaseMessage` has created it.
                    if(netEaseMessageHashTable == null)
                    {
                        netEaseMessageHashTable = new Hashtable();
                    }
                    if (args.Message.MessageContent is NIMTextMessage)
                    {
                        NIMTextMessage receivedMsg = args.Message.MessageContent as NIMTextMessage;
                        isText = true;
                        // Text is also recorded as pending. Nothing on the text path removes it,
                        // so the entry stays until `removeMessageChat` or `clearAll`.
                        addOrReplace(sendId, msgID, receivedMsg);
                        msgObj = getTextObjByTextMsg(receivedMsg);
                    }
                    else if (args.Message.MessageContent is NIMImageMessage)
                    {
                        NIMImageMessage receivedMsg = args.Message.MessageContent as NIMImageMessage;
                        // `MessageType` is set explicitly because `getLHobjByMsg` branches on it,
                        // not on the runtime type, when it later builds the stored record.
                        receivedMsg.MessageType = NIMMessageType.kImage;
                        addOrReplace(sendId, msgID, receivedMsg);
                        // If the SDK has already saved the image locally it is completed now.
                        // Otherwise `DownloadHandler` completes it when the download callback
                        // fires.
                        if (File.Exists(receivedMsg.LocalFilePath))
                        {
                            dealWithExistFile(receivedMsg);
                        }
                    }
                    else if (args.Message.MessageContent is NIMVideoMessage)
                    {
                        NIMVideoMessage receivedMsg = args.Message.MessageContent as NIMVideoMessage;
                        receivedMsg.MessageType = NIMMessageType.kVideo;
                        // Videos are fetched explicitly, and only when a remote URL exists. A
                        // video without one is never added to the pending table and never shown.
                        if (receivedMsg.VideoAttachment.RemoteUrl != null)
                        {
                            NIM.Nos.NosAPI.DownloadMedia(receivedMsg, DownloadHandler, null, null);
                            addOrReplace(sendId, msgID, receivedMsg);
                        }
                    }
                    else if (args.Message.MessageContent is NIMAudioMessage)
                    {
                        NIMAudioMessage receivedMsg = args.Message.MessageContent as NIMAudioMessage;
                        receivedMsg.MessageType = NIMMessageType.kAudio;
                        addOrReplace(sendId, msgID, receivedMsg);
                        if (File.Exists(receivedMsg.LocalFilePath))
                        {
                            dealWithExistFile(receivedMsg);
                        }
                    }
                    else if (args.Message.MessageContent is NIMFileMessage)
                    {
                        NIMFileMessage receivedMsg = args.Message.MessageContent as NIMFileMessage;
                        receivedMsg.MessageType = NIMMessageType.kFile;
                        // Files follow the video rule: download first, and park the message only
                        // when there is something to download.
                        if (receivedMsg.FileAttachment.RemoteUrl != null)
                        {
                            NIM.Nos.NosAPI.DownloadMedia(receivedMsg, DownloadHandler, null, null);
                            addOrReplace(sendId, msgID, receivedMsg);
                        }
                    }
                    // Only text is saved and shown here. Media is saved and shown by
                    // `dealWithExistFile` or `DownloadHandler`.
                    if (msgObj != null && isText)
                    {
                        LHSql.SaveInstanceToDB(msgObj, "lhmessage", new string[] { "sendId", "sendTm" });
                        Action a = new Action(() =>
                        {
                            optNetEaseMessage(msgObj);
                        });
                        if (StaticUtil.mainForm != null)
                        {
                            // `Invoke` marshals the UI update onto the main form's thread and
                            // blocks the SDK thread until it finishes. Without a main form the
                            // message is saved but not shown.
                            StaticUtil.mainForm.Invoke(a);
                        }
                    }
                }
            }
            catch(Exception)
            {
            }
        }
        /// <summary>
        /// 根据网易云消息文本生成指定消息对象
        /// </summary>
        /// <param name="receivedMsg"></param>
        /// <returns></returns>
        private static LHMessage getTextObjByTextMsg(NIMTextMessage receivedMsg)
        {
            // Builds the stored text record: content type "0", the current user as receiver, the
            // sender's owner name from `lhgpsinfo`, and the SDK's millisecond timestamp turned
            // into local time.
            LHMessage lhmsg = new LHMessage();
            string gpsId = receivedMsg.SenderID;
            long time = receivedMsg.TimeStamp;
            lhmsg.contentType = "0";
            lhmsg.receiveId = StaticUtil.lhgpsInfo.gpsId;
            lhmsg.receiveName = StaticUtil.lhgpsInfo.owner;
            string[] gpsidArr = gpsId.Split(new char[] { '@' });
            // Takes the segment after the first '@'. A sender id without '@' throws here, and
            // `ReceiveMessageHandler` swallows it.
            string id = gpsidArr[1];
            lhmsg.sendId = id;
            string sendName = "";
            string sql = "select owner from lhgpsinfo where gpsid='" + escapeSqlValue(id) + "'";
            object o = LHSql.GetSingleValue(sql);
            // An unknown sender gets an empty display name rather than null.
            if(o!= null)
            {
                sendName = o.ToString();
            }
            lhmsg.sendName = sendName;
            lhmsg.messageContent = receivedMsg.TextContent;
            lhmsg.sendTm = timeStampToDateTime(time).ToString("yyyy-MM-dd HH:mm:ss.fff");
            return lhmsg;
        }
        /// <summary>
        /// Two-level index: sender gpsId → (client message id → SDK message). `Hashtable.Add`
        /// throws if the same message id is already pending for that sender, so each id can be
        /// parked only once until it is removed.
        /// </summary>
        private static void addOrReplace(string id,string msgID,NIMIMMessage messge)
        {
            if(netEaseMessageHashTable.ContainsKey(id))
            {
                Hashtable ht = netEaseMessageHashTable[id] as Hashtable;
                ht.Add(msgID, messge);
            }
            else
            {
                Hashtable ht = new Hashtable();
                ht.Add(msgID, messge);
                netEaseMessageHashTable.Add(id, ht);
            }
        }
        /// <summary>
        /// Turns a pending media message into an `LHMessage` once its file is at `filePath`. It
        /// renames the file to the attachment's display name, fills sender and receiver, and
        /// removes the entry. Any null return leaves the entry pending.
        /// </summary>
        private static LHMessage getLHobjByMsg(string id, string msgID, string filePath)
        {
            if(!netEaseMessageHashTable.ContainsKey(id))
            {
                return null;
            }
            Hashtable ht = netEaseMessageHashTable[id] as Hashtable;
            if(!ht.ContainsKey(msgID))
            {
                return null;
            }
            if (ht != null)
            {
                NIMIMMessage msg = ht[msgID] as NIMIMMessage;
                if (msg != null)
                {
                    NIMMessageType msgType = msg.MessageType;
                    string gpsId = id;
                    long time = msg.TimeStamp;
                    string msgContent = null;
                    string extension = "";
                    LHMessage lhmsg = new LHMessage();
                    // The content type is set from the message type: file "6", image "1", video
                    // "2", audio "3". These codes match the ones the send methods write.
                    if(msgType == NIMMessageType.kFile)
                    {
                        NIMFileMessage tempMsg = (NIMFileMessage)msg;
                        lhmsg.contentType = "6";
                        msgContent = tempMsg.FileAttachment.DisplayName;
                    }
                    else if (msgType == NIMMessageType.kImage)
                    {
                        lhmsg.contentType = "1";
                        NIMImageMessage tempMsg = (NIMImageMessage)msg;
                        msgContent = tempMsg.ImageAttachment.DisplayName;
                    }
                    else if (msgType == NIMMessageType.kVideo)
                    {
                        NIMVideoMessage tempMsg =(NIMVideoMessage)msg;
                        lhmsg.contentType = "2";
                        msgContent = tempMsg.VideoAttachment.DisplayName;
                        extension = tempMsg.VideoAttachment.FileExtension;
                    }
                    else if (msgType == NIMMessageType.kAudio)
                    {
                        NIMAudioMessage tempMsg = (NIMAudioMessage)msg;
                        lhmsg.contentType = "3";
                        msgContent = tempMsg.AudioAttachment.DisplayName;
                        // An audio attachment without a display name takes the last segment of its
                        // local path plus ".aac". For example, "C:\\tmp\\abc" gives "abc.aac".
                        if (msgContent == null)
                        {
                            msgContent = tempMsg.LocalFilePath.Split(new char[] { '\\' }).Last() + ".aac";
                        }
                    }
                    // Without a display name (file, image or video) the message cannot be named on
                    // disk. The method returns null and leaves the entry pending.
                    if(msgContent != null)
                    {
                        string oriPath = filePath;
                        string desPath = "";
                        // The last backslash-separated segment is the downloaded file's own name.
                        // It is replaced by the sanitised display name so the file keeps its
                        // directory.
                        string[] testArr = filePath.Split(new char[] { '\\' });
                        if (msgType == NIMMessageType.kVideo)
                        {
                            // The video's extension is stored without a dot, as the sender sets
                            // it, so it is rejoined here. DisplayName "clip" with extension "mp4"
                            // gives "clip.mp4".
                            desPath = filePath.Replace(testArr[testArr.Length - 1], toFileName(msgContent + "." + extension));
                        }
                        else
                        {
                            desPath = filePath.Replace(testArr[testArr.Length - 1], toFileName(msgContent));
                        }
                        // The rename happens before the database write, so the stored path names
                        // the renamed file.
                        renameFile(oriPath, desPath);                     
                        lhmsg.receiveId = StaticUtil.lhgpsInfo.gpsId;
                        lhmsg.receiveName = StaticUtil.lhgpsInfo.owner;
                        lhmsg.sendId = id;
                        string sendName = "";
                        string sql = "select owner from lhgpsinfo where gpsid='" + escapeSqlValue(id) + "'";
                        object o = LHSql.GetSingleValue(sql);
                        if (o != null)
                        {
                            sendName = o.ToString();
                        }
                        lhmsg.sendName = sendName;
                        //同步文件名到消息体 否则瑟瑟图片路径出现错误
                        desPath = desPath.Replace(@"\", @"\\");
                        lhmsg.messageContent = desPath;
                        lhmsg.sendTm = timeStampToDateTime(time).ToString("yyyy-MM-dd HH:mm:ss.fff");
                        // Removing the entry means a second download callback for the same id
                        // finds nothing and returns null, so the message is saved and shown only
                        // once.
                        ht.Remove(msgID);
                        return lhmsg;
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                {
                    return null;
                }
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// 重命名文件
        /// </summary>
        /// <param name="oriPath"></param>
        /// <param name="desPath"></param>
        private static void renameFile(string oriPath, string desPath)
        {
            // Moves only when the target name is free. After a successful move the original no
            // longer exists, so the next check is skipped.
            if(File.Exists(oriPath)&&(!File.Exists(desPath)))
            {
                FileInfo fi = new FileInfo(oriPath);
                fi.MoveTo(desPath);
            }
            // If the target already existed, the freshly downloaded original is deleted and the
            // existing file is kept. The case-insensitive comparison keeps a file from being
            // deleted when source and target are the same path.
            if (File.Exists(oriPath) && File.Exists(desPath) && !string.Equals(oriPath, desPath, StringComparison.OrdinalIgnoreCase))
            {
                FileInfo fi = new FileInfo(oriPath);
                fi.Delete();
            }
        }
        /// <summary>
        /// 处理网易消息
        /// </summary>
        /// <param name="msgObj"></param>
        private static void optNetEaseMessage(LHMessage msgObj)
        {
            // Must run on the UI thread, and every caller goes through `Invoke`. If a tab for the
            // sender is open, the message goes into that conversation and the tab is selected.
            // Otherwise a pop-up panel is shown. `chatWindow` is checked first, so the page table
            // is not read while it may still be null.
            if (chatWindow != null && netEasePagessHashTable.ContainsKey(msgObj.sendId))
            {
                MyPage page = netEasePagessHashTable[msgObj.sendId] as MyPage;
                page.getChatFormNew().setData(msgObj);
                chatWindow.getTab().SelectedTab = page;
            }
            else
            {
                NeteaseMessagePanel tempPanel = new NeteaseMessagePanel(msgObj);
                tempPanel.autoShowAndClosed();
            }
        }
        /// <summary>
        /// 显示网易消息聊天窗口
        /// </summary>
        /// <param name="lhgpsinfo"></param>
        /// <param name="lhmessage"></param>
        public static void showNetEaseMessageChat(LHGpsInfo lhgpsinfo, LHMessage lhmessage = null)
        {
            // Opens or extends the chat window only when there is no window or no tab for this
            // user. An existing tab is left as it is, and `lhmessage` is not used.
            if (chatWindow == null || !netEasePagessHashTable.ContainsKey(lhgpsinfo.gpsId))
            {
                showWindow(lhgpsinfo);
            }
        }
        private static DateTime timeStampToDateTime(long timeStamp)
        {
            try
            {
                // The epoch is converted to local time, so adding the offset gives a local
                // `DateTime`.
                DateTime start = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
                // Appending four zeros multiplies milliseconds by 10,000 to get 100-nanosecond
                // ticks. For example, 1500 ms becomes "15000000" ticks, or 1.5 s. If the result
                // does not fit in a long, the parse throws and the catch returns the current time.
                TimeSpan toNow = new TimeSpan(long.Parse(timeStamp.ToString() + "0000"));
                DateTime target = start.Add(toNow);
                return target;
            }
            catch { return DateTime.Now; }
        }
        private static string escapeSqlValue(string value)
        {
            // Doubles single quotes so a value can sit inside a quoted SQL string literal. For
            // example, O'Neil becomes O''Neil. Null passes through unchanged.
            return value == null ? null : value.Replace("'", "''");
        }
        /// <summary>
        /// Replaces every character the file system forbids in a name with '_'. A name that is
        /// empty once leading and trailing dots and spaces are trimmed becomes "_". For example,
        /// "a:b" gives "a_b" and "..." gives "_".
        /// </summary>
        private static string toFileName(string name)
        {
            foreach (char c in Path.GetInvalidFileNameChars())
            {
                name = name.Replace(c, '_');
            }
            return name.Trim('.', ' ').Length == 0 ? "_" : name;
        }

        #region 消息封装方法
        /// <summary>
        /// 注册网易云消息类型
        /// </summary>
        /// <param name="messageType"></param>
        /// <param name="messageInfo"></param>
        /// <returns></returns>
        public static bool registNetEaseMessageType(string messageType, string messageInfo)
        {
            // Keeps an in-memory registry of message types, created lazily. Blank or duplicate
            // type names are rejected with a message box and false.
            if (string.IsNullOrWhiteSpace(messageType))
            {
                MessageBox.Show("注册网易云消息类型失败，类型不能为空！");
                return false;
            }
            if (netEaseMessageTypeHashTable == null)
            {
                netEaseMessageTypeHashTable = new Hashtable();
            }
            if (netEaseMessageTypeHashTable.ContainsKey(messageType))
            {
                MessageBox.Show("注册网易云消息类型失败，类型已经存在！");
                return false;
            }
            netEaseMessageTypeHashTable.Add(messageType, messageInfo);
            return true;
        }
        /// <summary>
        /// 发送网易云文本消息
        /// </summary>
        /// <param name="receiveId"></param>
        /// <param name="message"></param>
        /// <param name="messageType"></param>
        public static void sendNetEaseTextMessage(string receiveId, string message, string messageType)
        {
            // Each send method checks in the same order: recipient, content, app key configured,
            // then a stored accid and token for the logged-in user. Each failure shows a message
            // box and sends nothing.
            if (string.IsNullOrWhiteSpace(receiveId))
            {
                MessageBox.Show("消息接收者不能为空！");
                return;
            }
            if (string.IsNullOrWhiteSpace(message))
            {
                MessageBox.Show("消息内容不能为空！");
                return;
            }
            if (string.IsNullOrWhiteSpace(messageType))
            {
                // A blank message type is stored as "sys".
                messageType = "sys";
            }
            if (string.IsNullOrWhiteSpace(StaticUtil.lhproject.msgKey))
            {
                MessageBox.Show("此系统未配置网易云消息Key，不能发送消息，请联系系统管理员。");
                return;
            }
            else
            {
                if (string.IsNullOrWhiteSpace(StaticUtil.lhgpsPowner.msgAccid) || string.IsNullOrWhiteSpace(StaticUtil.lhgpsPowner.msgToken))
                {
                    MessageBox.Show("此登录用户未生成网易云消息帐号，不能发送消息，请联系系统管理员。");
                    return;
                }
                // One SDK message object is reused for all recipients. Only `ReceiverID` changes
                // between `SendMessage` calls.
                NIMTextMessage msg = new NIMTextMessage();
                msg.SessionType = NIMSessionType.kP2P;
                // Recipients are comma-separated gpsIds, and empty entries are skipped. For
                // example, "A,,B" sends to `projectId@A` and `projectId@B` and writes two rows.
                string[] receiveIdArr = receiveId.Split(new char[] { ',' });
                foreach (string s in receiveIdArr)
                {
                    if (!string.IsNullOrWhiteSpace(s))
                    {
                        string keyId = StaticUtil.lhproject.projectId + "@" + s;
                        msg.ReceiverID = keyId;
                        LHMessage lhmsg = new LHMessage();
                        lhmsg.sendId = StaticUtil.lhgpsInfo.gpsId;
                        lhmsg.sendName = StaticUtil.lhgpsInfo.owner;
                        lhmsg.receiveId = s;
                        string sql = "select owner from lhgpsinfo where gpsid='" + escapeSqlValue(s) + "'";
                        object o = LHSql.GetSingleValue(sql);
                        string receiveName = "";
                        if (o != null)
                        {
                            receiveName = o.ToString();
                        }
                        lhmsg.receiveName = receiveName;
                        lhmsg.sendTm = StaticUtil.getCurrentDate2();
                        lhmsg.contentType = "0";
                        lhmsg.messageType = messageType;
                        lhmsg.messageContent = message;
                        msg.TextContent = message;
                        msg.PushContent = "云信测试消息--*--";
                        TalkAPI.SendMessage(msg, null);
                        // One row is saved per recipient, upserted on sendId and sendTm. Send
                        // results come back only through `SendMessageResultHandler`, so a row is
                        // written even if the SDK later reports a failure.
                        LHSql.SaveInstanceToDB(lhmsg, "lhmessage", new string[] { "sendId", "sendTm" });
                    }
                }
                // Shown after the loop no matter what the SDK returns, because no per-message
                // callback is passed.
                MessageBox.Show("消息发送成功！");
            }
        }
        /// <summary>
        /// 发送网易云图片消息
        /// </summary>
        /// <param name="receiveId"></param>
        /// <param name="path"></param>
        public static void sendNetEaseImageMessage(string receiveId, string path)
        {
            if (string.IsNullOrWhiteSpace(receiveId))
            {
                MessageBox.Show("消息接收者不能为空！");
                return;
            }
            if (string.IsNullOrWhiteSpace(path))
            {
                MessageBox.Show("图片路径不能为空！");
                return;
            }
            if (string.IsNullOrWhiteSpace(StaticUtil.lhproject.msgKey))
            {
                MessageBox.Show("此系统未配置网易云消息Key，不能发送消息，请联系系统管理员。");
                return;
            }
            else
            {
                if (string.IsNullOrWhiteSpace(StaticUtil.lhgpsPowner.msgAccid) || string.IsNullOrWhiteSpace(StaticUtil.lhgpsPowner.msgToken))
                {
                    MessageBox.Show("此登录用户未生成网易云消息帐号，不能发送消息，请联系系统管理员。");
                    return;
                }
                string name = Path.GetFileName(path);
                string extension = Path.GetExtension(path);
                NIMImageMessage msg = new NIMImageMessage();
                msg.LocalFilePath = path;
                msg.ImageAttachment = new NIMImageAttachment() { DisplayName = name, FileExtension = extension };
                msg.SessionType = NIMSessionType.kP2P;
                //取得图像宽高
                using (Image img = System.Drawing.Image.FromFile(path))
                {
                    msg.ImageAttachment.Height = img.Height;
                    msg.ImageAttachment.Width = img.Width;
                }
                string[] receiveIdArr = receiveId.Split(new char[] { ',' });
                foreach (string s in receiveIdArr)
                {
                    if (!string.IsNullOrWhiteSpace(s))
                    {
                        string keyId = StaticUtil.lhproject.projectId + "@" + s;
                        msg.ReceiverID = keyId;
                        TalkAPI.SendMessage(msg, null);
                        LHMessage lhmsg = new LHMessage();
                        lhmsg.sendId = StaticUtil.lhgpsInfo.gpsId;
                        lhmsg.sendName = StaticUtil.lhgpsInfo.owner;
                        lhmsg.receiveId = s;
                        string sql = "select owner from lhgpsinfo where gpsid='" + escapeSqlValue(s) + "'";
                        object o = LHSql.GetSingleValue(sql);
                        string receiveName = "";
                        if (o != null)
                        {
                            receiveName = o.ToString();
                        }
                        lhmsg.receiveName = receiveName;
                        lhmsg.sendTm = StaticUtil.getCurrentDate2();
                        lhmsg.contentType = "1";
                        lhmsg.messageType = "img";
                        // The stored local path has its backslashes doubled, the same format
                        // `getLHobjByMsg` writes for received files.
                        lhmsg.messageContent = path.Replace("\\", "\\\\");
                        LHSql.SaveInstanceToDB(lhmsg, "lhmessage", new string[] { "sendId", "sendTm" });
                    }
                }
                MessageBox.Show("消息发送成功！");
            }
        }
        /// <summary>
        /// 发送网易云视频消息
        /// </summary>
        /// <param name="receiveId"></param>
        /// <param name="path"></param>
        public static void sendNetEaseVideoMessage(string receiveId, string path)
        {
            if (string.IsNullOrWhiteSpace(receiveId))
            {
                MessageBox.Show("消息接收者不能为空！");
                return;
            }
            if (string.IsNullOrWhiteSpace(path))
            {
                MessageBox.Show("视频路径不能为空！");
                return;
            }
            if (string.IsNullOrWhiteSpace(StaticUtil.lhproject.msgKey))
            {
                MessageBox.Show("此系统未配置网易云消息Key，不能发送消息，请联系系统管理员。");
                return;
            }
            else
            {
                if (string.IsNullOrWhiteSpace(StaticUtil.lhgpsPowner.msgAccid) || string.IsNullOrWhiteSpace(StaticUtil.lhgpsPowner.msgToken))
                {
                    MessageBox.Show("此登录用户未生成网易云消息帐号，不能发送消息，请联系系统管理员。");
                    return;
                }
                // The display name has no extension, and the extension is stored without its dot.
                // For example, "D:\\v\\clip.mp4" gives "clip" and "mp4", which the receiving side
                // rejoins as "clip.mp4".
                string name = Path.GetFileNameWithoutExtension(path);
                string extension = Path.GetExtension(path);
                NIMVideoMessage msg = new NIMVideoMessage();
                msg.LocalFilePath = path;
                msg.VideoAttachment = new NIMVideoAttachment() { DisplayName = name, FileExtension = extension.Split(new char[] { '.' }).Last() };
                // Width, height and duration are fixed values, not read from the video file.
                msg.VideoAttachment.Width = 640;
                msg.VideoAttachment.Height = 480;
                msg.VideoAttachment.Duration = 60;
                msg.SessionType = NIMSessionType.kP2P;
                string[] receiveIdArr = receiveId.Split(new char[] { ',' });
                foreach (string s in receiveIdArr)
                {
                    if (!string.IsNullOrWhiteSpace(s))
                    {
                        string keyId = StaticUtil.lhproject.projectId + "@" + s;
                        msg.ReceiverID = keyId;
                        TalkAPI.SendMessage(msg, null);
                        LHMessage lhmsg = new LHMessage();
                        lhmsg.sendId = StaticUtil.lhgpsInfo.gpsId;
                        lhmsg.sendName = StaticUtil.lhgpsInfo.owner;
                        lhmsg.receiveId = s;
                        string sql = "select owner from lhgpsinfo where gpsid='" + escapeSqlValue(s) + "'";
                        object o = LHSql.GetSingleValue(sql);
                        string receiveName = "";
                        if (o != null)
                        {
                            receiveName = o.ToString();
                        }
                        lhmsg.receiveName = receiveName;
                        lhmsg.sendTm = StaticUtil.getCurrentDate2();
                        lhmsg.contentType = "2";
                        lhmsg.messageType = "video";
                        lhmsg.messageContent = path.Replace("\\", "\\\\");
                        LHSql.SaveInstanceToDB(lhmsg, "lhmessage", new string[] { "sendId", "sendTm" });
                    }
                }
                MessageBox.Show("消息发送成功！");
            }
        }
        /// <summary>
        /// 发送网易云语音消息
        /// </summary>
        /// <param name="receiveId"></param>
        /// <param name="path"></param>
        public static void sendNetEaseAudioMessage(string receiveId, string path)
        {
            if (string.IsNullOrWhiteSpace(receiveId))
            {
                MessageBox.Show("消息接收者不能为空！");
                return;
            }
            if (string.IsNullOrWhiteSpace(path))
            {
                MessageBox.Show("语音文件路径不能为空！");
                return;
            }
            if (string.IsNullOrWhiteSpace(StaticUtil.lhproject.msgKey))
            {
                MessageBox.Show("此系统未配置网易云消息Key，不能发送消息，请联系系统管理员。");
                return;
            }
            else
            {
                if (string.IsNullOrWhiteSpace(StaticUtil.lhgpsPowner.msgAccid) || string.IsNullOrWhiteSpace(StaticUtil.lhgpsPowner.msgToken))
                {
                    MessageBox.Show("此登录用户未生成网易云消息帐号，不能发送消息，请联系系统管理员。");
                    return;
                }
                string name = Path.GetFileName(path);
                string extension = Path.GetExtension(path);
                NIMAudioMessage msg = new NIMAudioMessage();
                msg.LocalFilePath = path;
                msg.AudioAttachment = new NIMAudioAttachment() { DisplayName = name, FileExtension = extension };
                // Uses the shared `audioDuration` set by the caller.
                msg.AudioAttachment.Duration = audioDuration;
                msg.SessionType = NIMSessionType.kP2P;
                string[] receiveIdArr = receiveId.Split(new char[] { ',' });
                foreach (string s in receiveIdArr)
                {
                    if (!string.IsNullOrWhiteSpace(s))
                    {
                        string keyId = StaticUtil.lhproject.projectId + "@" + s;
                        msg.ReceiverID = keyId;
                        TalkAPI.SendMessage(msg, null);
                        LHMessage lhmsg = new LHMessage();
                        lhmsg.sendId = StaticUtil.lhgpsInfo.gpsId;
                        lhmsg.sendName = StaticUtil.lhgpsInfo.owner;
                        lhmsg.receiveId = s;
                        string sql = "select owner from lhgpsinfo where gpsid='" + escapeSqlValue(s) + "'";
                        object o = LHSql.GetSingleValue(sql);
                        string receiveName = "";
                        if (o != null)
                        {
                            receiveName = o.ToString();
                        }
                        lhmsg.receiveName = receiveName;
                        lhmsg.sendTm = StaticUtil.getCurrentDate2();
                        lhmsg.contentType = "3";
                        lhmsg.messageType = "audio";
                        lhmsg.messageContent = path.Replace("\\", "\\\\");
                        LHSql.SaveInstanceToDB(lhmsg, "lhmessage", new string[] { "sendId", "sendTm" });
                    }
                }
                MessageBox.Show("消息发送成功！");
            }
        }
        /// <summary>
        /// 发送网易云文件消息
        /// </summary>
        /// <param name="gpsId"></param>
        /// <param name="path"></param>
        public static void sendNetEaseFileMessage(string gpsId, string path)
        {
            if (string.IsNullOrWhiteSpace(gpsId))
            {
                MessageBox.Show("消息接收者不能为空！");
                return;
            }
            if (string.IsNullOrWhiteSpace(path))
            {
                MessageBox.Show("文件路径不能为空！");
                return;
            }
            if (string.IsNullOrWhiteSpace(StaticUtil.lhproject.msgKey))
            {
                MessageBox.Show("此系统未配置网易云消息Key，不能发送消息，请联系系统管理员。");
                return;
            }
            else
            {
                if (string.IsNullOrWhiteSpace(StaticUtil.lhgpsPowner.msgAccid) || string.IsNullOrWhiteSpace(StaticUtil.lhgpsPowner.msgToken))
                {
                    MessageBox.Show("此登录用户未生成网易云消息帐号，不能发送消息，请联系系统管理员。");
                    return;
                }
                string name = Path.GetFileName(path);
                string extension = Path.GetExtension(path);
                NIMFileMessage msg = new NIMFileMessage();
                msg.LocalFilePath = path;
                msg.FileAttachment = new NIMMessageAttachment() { DisplayName = name, FileExtension = extension };
                // `FileInfo.Length` throws if the file does not exist, before anything is sent.
                FileInfo fi = new FileInfo(path);
                msg.FileAttachment.Size = fi.Length;
                msg.SessionType = NIMSessionType.kP2P;
                string[] gpsIdArr = gpsId.Split(new char[] { ',' });
                foreach (string s in gpsIdArr)
                {
                    if (!string.IsNullOrWhiteSpace(s))
                    {
                        string keyId = StaticUtil.lhproject.projectId + "@" + s;
                        msg.ReceiverID = keyId;
                        // Upload progress is only written to the console as uploaded/total.
                        TalkAPI.SendMessage(msg, (uploaded, total, obj) =>
                        {
                            Console.WriteLine(string.Format("upload file:{0} {1}/{2}", path, uploaded, total));
                        }
                            );
                        LHMessage lhmsg = new LHMessage();
                        lhmsg.sendId = StaticUtil.lhgpsInfo.gpsId;
                        lhmsg.sendName = StaticUtil.lhgpsInfo.owner;
                        lhmsg.receiveId = s;
                        string sql = "select owner from lhgpsinfo where gpsid='" + escapeSqlValue(s) + "'";
                        object o = LHSql.GetSingleValue(sql);
                        string receiveName = "";
                        if (o != null)
                        {
                            receiveName = o.ToString();
                        }
                        lhmsg.receiveName = receiveName;
                        lhmsg.sendTm = StaticUtil.getCurrentDate2();
                        lhmsg.contentType = "6";
                        lhmsg.messageType = "file";
                        lhmsg.messageContent = path.Replace("\\", "\\\\");
                        LHSql.SaveInstanceToDB(lhmsg, "lhmessage", new string[] { "sendId", "sendTm" });
                    }
                }
                MessageBox.Show("消息发送成功！");
            }
        }
        /// <summary>
        /// 发起对某人的实时视频通话
        /// </summary>
        /// <param name="receiveId"></param>
        public static void realVideoChart(string receiveId)
        {
            // Starts a one-to-one video call with `projectId@receiveId`. It depends on
            // `VChatAPI.Init` having run after a successful login.
            if (string.IsNullOrWhiteSpace(receiveId))
            {
                MessageBox.Show("视频聊天目标ID不能为空！");
                return;
            }
            NIMVChatInfo chatInfo = new NIMVChatInfo();
            chatInfo.Uids = new List<string>();
            string str = StaticUtil.lhproject.projectId + "@" + receiveId;
            chatInfo.Uids.Add(str);
            bool re = VChatAPI.Start(NIMVideoChatMode.kNIMVideoChatModeVideo, chatInfo);
            // On a successful start, a topmost waiting form is shown. On failure, video chat is
            // initialised again, but the call is not retried.
            if (re)
            {
                WaitingForm wf = new WaitingForm();
                wf.TopMost = true;
                wf.Show();
            }
            else
            {
                VChatAPI.Init();
            }
        }
        /// <summary>
        /// 判断网易消息插件是否存在，如果没有则使用下载方式获取
        /// </summary>
        private static void judgeNetEaseMessageDll()
        {
            // A marker file in the startup directory means the components are already installed,
            // and nothing is downloaded.
            string str = Application.StartupPath + "\\Emgu.CV.dll";
            if (File.Exists(str))
            {
                return;
            }
            string fileName = "NetEaseMessage64.exe";
            // The installer is chosen by operating system bitness. The 64-bit one is the default.
            if (StaticUtil.GetOsBit() == 32)
            {
                fileName = "NetEaseMessage32.exe";
            }
            string url = "http://" + StaticUtil.lhproject.serverForInstall + "/SolvoriaCenter/slfhissue/"+ fileName;
            // The installer is saved to the parent of the startup directory. It runs, and the code
            // waits for it, only when the modal download dialog closes with OK.
            string savePath = Application.StartupPath+ "\\..\\"+fileName;
            ProgressForm pf = new ProgressForm(url,savePath);
            pf.promptString = "正在下载云消息服务插件，请稍后.....";
            pf.autoCloseFlg = true;
            pf.ShowDialog(StaticUtil.mainForm);
            if(pf.DialogResult == DialogResult.OK)
            {
                StaticUtil.runEXEWaitForExit(savePath, "");
            }
        }

        /// <summary>
        /// Completes a pending image or audio message whose file the SDK already stored when it
        /// arrived. It follows the same path as `DownloadHandler`, with the message's own sender
        /// and client id as the keys.
        /// </summary>
        private static void dealWithExistFile(NIMIMMessage msg)
        {
            LHMessage msgObj = null;
            // Uses the last '@' segment, the same key `ReceiveMessageHandler` used when parking
            // the message.
            string sendId = msg.SenderID.Split(new char[] { '@' }).Last();
            msgObj = getLHobjByMsg(sendId, msg.ClientMsgID, msg.LocalFilePath);
            if (msgObj != null)
            {
                LHSql.SaveInstanceToDB(msgObj, "lhmessage", new string[] { "sendId", "sendTm" });
                Action a = new Action(() =>
                {
                    optNetEaseMessage(msgObj);
                });
                if (StaticUtil.mainForm != null)
                {
                    StaticUtil.mainForm.Invoke(a);
                }
            }
        }
        /// <summary>
        /// SDK download callback for both explicit and automatic downloads. `callId` carries the
        /// sender id and `resId` the client message id, which together find the parked message.
        /// Non-200 codes are ignored, and the message stays pending.
        /// </summary>
        private static void DownloadHandler(int rescode, string filePath, string callId, string resId)
        {
            LHMessage msgObj = null;
            if (rescode == 200)
            {
                string sendId = callId.Split(new char[] { '@' }).Last();
                msgObj = getLHobjByMsg(sendId, resId, filePath);
                if (msgObj != null)
                {
                    // The record is saved before the UI is notified, so the row exists even when
                    // no main form is available to show it.
                    LHSql.SaveInstanceToDB(msgObj, "lhmessage", new string[] { "sendId", "sendTm" });
                    Action a = new Action(() =>
                    {
                        optNetEaseMessage(msgObj);
                    });
                    if (StaticUtil.mainForm != null)
                    {
                        StaticUtil.mainForm.Invoke(a);
                    }
                }
            }
        }
        /// <summary>
        /// 关闭聊天窗口
        /// </summary>
        public static void closeChatWindow()
        {
            // Needs `showWindow` to have created the window first. The page table is left
            // unchanged here, so `removeMessageChat` or `clearAll` must drop its entries.
            chatWindow.Dispose();
        }
        #endregion

        /// <summary>
        /// 增加网易消息窗口
        /// </summary>
        /// <param name="info"></param>
        /// <param name="lhmessage"></param>
        public static void addPage(LHGpsInfo info, LHMessage lhmessage = null)
        {
            // The page table may not exist yet if login returned early or has not run, so it is
            // created here.
            if (netEasePagessHashTable == null)
            {
                netEasePagessHashTable = new Hashtable();
            }
            // Needs `chatWindow` to be set. `showWindow` assigns it before calling this method.
            MyTab tab = chatWindow.getTab();
            MyPage page = new MyPage(new ChatFormNew(info));
            // `Hashtable.Add` throws if this gpsId already has a page, which is why `showWindow`
            // checks before calling.
            netEasePagessHashTable.Add(info.gpsId, page);
            page.Text = info.owner;
            page.ToolTipText = info.owner;
            tab.TabPages.Add(page);
            tab.SelectedTab = page;
        }
        /// <summary>
        /// 显示窗口
        /// </summary>
        /// <param name="info"></param>
        /// <param name="lhmessage"></param>
        private static void showWindow(LHGpsInfo info, LHMessage lhmessage = null)
        {
            // A new window gets its first tab. Any exception from adding it, such as a page key
            // left over from an earlier window, is ignored so the window still opens.
            if (!ChatWindow.isChatWindowExists())
            {
                chatWindow = ChatWindow.getInstance();
                try
                {
                    addPage(info);
                }
                catch { }
            }
            else
            {
                MyTab tab = chatWindow.getTab();
                // An existing window gets a tab for this user only if one is not already
                // registered.
                if (!netEasePagessHashTable.ContainsKey(info.gpsId))
                {
                    addPage(info);
                }
            }
            chatWindow.Show();
        }
        /// <summary>
        /// Drops both the pending messages and the page entry for one user. Removing a missing key
        /// does nothing, but both tables must already exist.
        /// </summary>
        public static void removeMessageChat(string id)
        {
            netEaseMessageHashTable.Remove(id);
            netEasePagessHashTable.Remove(id);
        }
        /// <summary>
        /// Empties both tables without replacing them. Later messages and pages keep using the same
        /// instances.
        /// </summary>
        public static void clearAll()
        {
            netEaseMessageHashTable.Clear();
            netEasePagessHashTable.Clear();
        }
        /// <summary>
        /// Created on successful login with the main form as owner, together with the video-chat
        /// initialisation result in `isSetup`.
        /// </summary>
        private static NIMDemo.MultimediaHandler _multimediaHandler = null;
        private static bool isSetup = false;

    }

}
