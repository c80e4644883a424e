// Stand-in for the NIM instant-messaging SDK and its cloud (outside code that cannot be had): an
// in-process relay. Login records the account; a message is delivered through
// TalkAPI.OnReceiveMessageHandler only to the account it is addressed to while that account is the
// one logged in here, else it waits until that account logs in; media messages carry a copy of
// their file, and every send is reported through TalkAPI.OnSendMessageCompleted.
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using NIM.Session;

namespace NIM
{
    public enum ResponseCode { kNIMResSuccess = 200, kNIMResUidPassError = 302 }

    public enum NIMLoginStep { kNIMLoginStepLinking = 0, kNIMLoginStepLink = 1, kNIMLoginStepLogin = 2 }

    public enum NIMMessageType { kText = 0, kImage = 1, kAudio = 2, kVideo = 3, kFile = 6 }

    public enum NIMVideoChatMode { kNIMVideoChatModeAudio = 1, kNIMVideoChatModeVideo = 2 }

    public class NIMLoginResult
    {
        public NIMLoginStep LoginStep { get; set; }
        public ResponseCode Code { get; set; }
    }

    public class NIMKickoutResult
    {
    }

    public static class ClientAPI
    {
        public delegate void LoginResultDelegate(NIMLoginResult result);

        internal static readonly HashSet<string> loggedIn = new HashSet<string>();
        internal static string currentAccid;

        public static bool Init(string appKey, string appDataDir, string appInstallDir, object config)
        {
            return true;
        }

        public static void Login(string appKey, string accid, string token, LoginResultDelegate handler)
        {
            NIMLoginResult result = new NIMLoginResult();
            result.LoginStep = NIMLoginStep.kNIMLoginStepLogin;
            result.Code = ResponseCode.kNIMResUidPassError;
            if (!string.IsNullOrEmpty(accid) && !string.IsNullOrEmpty(token))
            {
                lock (loggedIn)
                {
                    loggedIn.Add(accid);
                    currentAccid = accid;
                }
                result.Code = ResponseCode.kNIMResSuccess;
            }
            if (handler != null)
            {
                handler(result);
            }
            if (result.Code == ResponseCode.kNIMResSuccess)
            {
                TalkAPI.deliverWaiting(accid);
            }
        }

        public static void RegKickoutCb(Action<NIMKickoutResult> callback)
        {
        }
    }

    public class NIMMessageAttachment
    {
        public string DisplayName { get; set; }
        public string FileExtension { get; set; }
        public long Size { get; set; }
        public string RemoteUrl { get; set; }
    }

    public class NIMImageAttachment : NIMMessageAttachment
    {
        public int Width { get; set; }
        public int Height { get; set; }
    }

    public class NIMVideoAttachment : NIMMessageAttachment
    {
        public int Width { get; set; }
        public int Height { get; set; }
        public int Duration { get; set; }
    }

    public class NIMAudioAttachment : NIMMessageAttachment
    {
        public int Duration { get; set; }
    }

    public class NIMIMMessage
    {
        public string SenderID { get; set; }
        public string ReceiverID { get; set; }
        public string ClientMsgID { get; set; }
        public long TimeStamp { get; set; }
        public NIMMessageType MessageType { get; set; }
        public NIMSessionType SessionType { get; set; }
        public string LocalFilePath { get; set; }
        public string PushContent { get; set; }

        internal virtual NIMMessageAttachment Attachment { get { return null; } }

        internal NIMIMMessage Copy()
        {
            return (NIMIMMessage)MemberwiseClone();
        }
    }

    public class NIMTextMessage : NIMIMMessage
    {
        public NIMTextMessage() { MessageType = NIMMessageType.kText; }
        public string TextContent { get; set; }
    }

    public class NIMImageMessage : NIMIMMessage
    {
        public NIMImageMessage() { MessageType = NIMMessageType.kImage; }
        public NIMImageAttachment ImageAttachment { get; set; }
        internal override NIMMessageAttachment Attachment { get { return ImageAttachment; } }
    }

    public class NIMVideoMessage : NIMIMMessage
    {
        public NIMVideoMessage() { MessageType = NIMMessageType.kVideo; }
        public NIMVideoAttachment VideoAttachment { get; set; }
        internal override NIMMessageAttachment Attachment { get { return VideoAttachment; } }
    }

    public class NIMAudioMessage : NIMIMMessage
    {
        public NIMAudioMessage() { MessageType = NIMMessageType.kAudio; }
        public NIMAudioAttachment AudioAttachment { get; set; }
        internal override NIMMessageAttachment Attachment { get { return AudioAttachment; } }
    }

    public class NIMFileMessage : NIMIMMessage
    {
        public NIMFileMessage() { MessageType = NIMMessageType.kFile; }
        public NIMMessageAttachment FileAttachment { get; set; }
        internal override NIMMessageAttachment Attachment { get { return FileAttachment; } }
    }

    public class NIMReceivedMessage
    {
        public NIMIMMessage MessageContent { get; set; }
    }

    public class NIMReceiveMessageEventArgs : EventArgs
    {
        public NIMReceivedMessage Message { get; set; }
    }

    public class NIMMessageArc
    {
        public ResponseCode Response { get; set; }
        public string TalkId { get; set; }
        public string MsgId { get; set; }
    }

    public class MessageArcEventArgs : EventArgs
    {
        public NIMMessageArc ArcInfo { get; set; }
    }

    public static class TalkAPI
    {
        public delegate void ReportUploadProgressDelegate(long uploadedSize, long totalSize, object progressData);

        public static EventHandler<NIMReceiveMessageEventArgs> OnReceiveMessageHandler;
        public static EventHandler<MessageArcEventArgs> OnSendMessageCompleted;

        // 收件帐号未在本进程登录时暂存的消息
        private static readonly Dictionary<string, List<NIMIMMessage>> waiting = new Dictionary<string, List<NIMIMMessage>>();

        public static void RegReceiveBatchMessagesCb(Action<List<NIMReceivedMessage>> callback)
        {
        }

        /// <summary>
        /// 发送消息：收件帐号是本进程当前登录的帐号时送达，否则等它登录；媒体消息带上文件的副本
        /// </summary>
        public static void SendMessage(NIMIMMessage message, ReportUploadProgressDelegate progress)
        {
            NIMIMMessage sent = message.Copy();
            sent.SenderID = ClientAPI.currentAccid;
            sent.ClientMsgID = Guid.NewGuid().ToString("N");
            sent.TimeStamp = (long)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalMilliseconds;
            bool online, current;
            lock (ClientAPI.loggedIn)
            {
                online = sent.ReceiverID != null && ClientAPI.loggedIn.Contains(sent.ReceiverID);
                current = sent.ReceiverID != null && sent.ReceiverID == ClientAPI.currentAccid;
                if (!current && sent.ReceiverID != null)
                {
                    if (!waiting.ContainsKey(sent.ReceiverID)) waiting[sent.ReceiverID] = new List<NIMIMMessage>();
                    waiting[sent.ReceiverID].Add(sent);
                }
            }
            if (sent.Attachment != null && File.Exists(message.LocalFilePath))
            {
                long size = new FileInfo(message.LocalFilePath).Length;
                string copy = Nos.NosAPI.copyToReceiveFolder(message.LocalFilePath);
                if (sent.MessageType == NIMMessageType.kVideo || sent.MessageType == NIMMessageType.kFile)
                {
                    sent.Attachment.RemoteUrl = copy;
                    sent.LocalFilePath = null;
                }
                else
                {
                    sent.LocalFilePath = copy;
                }
                if (progress != null)
                {
                    progress(size, size, null);
                }
            }
            ThreadPool.QueueUserWorkItem(state =>
            {
                if (current)
                {
                    deliver(sent);
                }
                if (OnSendMessageCompleted != null)
                {
                    NIMMessageArc arc = new NIMMessageArc { TalkId = sent.ReceiverID, MsgId = sent.ClientMsgID };
                    arc.Response = online ? ResponseCode.kNIMResSuccess : ResponseCode.kNIMResUidPassError;
                    OnSendMessageCompleted(null, new MessageArcEventArgs { ArcInfo = arc });
                }
            });
        }

        /// <summary>
        /// 帐号登录后送达等它的消息
        /// </summary>
        internal static void deliverWaiting(string accid)
        {
            List<NIMIMMessage> list;
            lock (ClientAPI.loggedIn)
            {
                if (!waiting.TryGetValue(accid, out list)) return;
                waiting.Remove(accid);
            }
            ThreadPool.QueueUserWorkItem(state => list.ForEach(deliver));
        }

        private static void deliver(NIMIMMessage message)
        {
            if (OnReceiveMessageHandler != null)
            {
                OnReceiveMessageHandler(null, new NIMReceiveMessageEventArgs { Message = new NIMReceivedMessage { MessageContent = message } });
            }
        }
    }

    public class NIMVChatInfo
    {
        public List<string> Uids { get; set; }
    }

    public static class VChatAPI
    {
        public static bool Init()
        {
            return true;
        }

        /// <summary>
        /// 发起音视频通话：对方须在本进程登录
        /// </summary>
        public static bool Start(NIMVideoChatMode mode, NIMVChatInfo info)
        {
            lock (ClientAPI.loggedIn)
            {
                return info != null && info.Uids != null && info.Uids.Count > 0 && ClientAPI.loggedIn.Contains(info.Uids[0]);
            }
        }
    }
}

namespace NIM.Session
{
    public enum NIMSessionType { kP2P = 0, kTeam = 1 }
}

namespace NIM.Nos
{
    public static class NosAPI
    {
        public delegate void DownloadResultHandler(int rescode, string filePath, string callId, string resId);

        private static DownloadResultHandler downloadCb;

        public static void RegDownloadCb(DownloadResultHandler handler)
        {
            downloadCb = handler;
        }

        /// <summary>
        /// 下载媒体文件：复制到接收目录后回调（200成功，404文件不存在）
        /// </summary>
        public static void DownloadMedia(NIMIMMessage message, DownloadResultHandler handler, object progress, object speed)
        {
            NIMMessageAttachment attachment = message.Attachment;
            string path = attachment != null && File.Exists(attachment.RemoteUrl) ? copyToReceiveFolder(attachment.RemoteUrl) : null;
            DownloadResultHandler cb = handler ?? downloadCb;
            if (cb != null)
            {
                cb(path == null ? 404 : 200, path, message.SenderID, message.ClientMsgID);
            }
        }

        internal static string copyToReceiveFolder(string file)
        {
            string folder = Path.Combine(Path.GetTempPath(), "NIMReceive", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            string copy = Path.Combine(folder, Path.GetFileName(file));
            File.Copy(file, copy);
            return copy;
        }
    }
}
