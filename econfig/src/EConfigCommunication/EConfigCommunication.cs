/*
 * Tracks a communication job's progress and its request and response state. ProgressControl holds
 * a state, error and warning flags, a status message and a typed log. A timer polled through
 * ActiveCheck animates the status message with cycling dots, and CreateProgressItem copies the
 * current values into ProgressItem objects. CommunicationControl holds a queue of
 * CommunicationItem commands, the requested and running work, and a CommunicationMessage. Start
 * moves RequestWork into Work and picks Request or Review depending on whether items are queued.
 * Result or Cancel then fills Message.Result, from Pass or Fail or from a caller's text.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using Lanriro.Libraries.Standard;

namespace EConfigCommunication
{
    /// <summary>
    /// A copy of a ProgressControl's state taken by CreateProgressItem, paired with the work it
    /// reports on; the constructor starts it from Clear's neutral values.
    /// </summary>
    public class ProgressItem
    {
        private ProgressState stt;
        private CommunicationWork wrk;
        private bool err;
        private string msg;
        private string log;
        public ProgressItem()
        {
            Clear();
        }
        public ProgressState State
        {
            get
            {
                return stt;
            }
            set
            {
                stt = value;
            }
        }
        public CommunicationWork Work
        {
            get
            {
                return wrk;
            }
            set
            {
                wrk = value;
            }
        }
        public bool IsError
        {
            get
            {
                return err;
            }
            set
            {
                err = value;
            }
        }
        public string Message
        {
            get
            {
                return msg;
            }
            set
            {
                msg = value;
            }
        }
        public string LogText
        {
            get
            {
                return log;
            }
            set
            {
                log = value;
            }
        }
        /// <summary>
        /// Uses None states and empty strings rather than null, so a fresh item carries empty text
        /// until something assigns it.
        /// </summary>
        public void Clear()
        {
            stt = ProgressState.None;
            wrk = CommunicationWork.None;
            err = false;
            msg = "";
            log = "";
        }
    }
    /// <summary>
    /// Collects the state, flags, message and log of one run; Start begins a run, and Finish or
    /// Exit ends it.
    /// </summary>
    public class ProgressControl
    {
        private ProgressState stt;
        private bool err;
        /// <summary>
        /// Raised by Warning and cleared by Start and Reset; CreateProgressItem does not copy it
        /// into the item.
        /// </summary>
        private bool war;
        private string msg;
        private Logger log;
        /// <summary>
        /// Polled by ActiveCheck; Start starts it, and Finish, Exit and Reset reset it so the dot
        /// animation stops advancing the message.
        /// </summary>
        private AlarmWatch upwt;
        /// <summary>
        /// Dot suffixes chosen by upcnt in ActiveCheck; the array length of four sets the cycle
        /// length.
        /// </summary>
        private string[] ups;
        private int upcnt;
        /// <summary>
        /// Caption kept by Start so ActiveCheck can rebuild msg from it on every tick, even after
        /// msg was overwritten.
        /// </summary>
        private string uptxt;
        private int prgcnt;
        /// <summary>
        /// Divisor of ToPercentage; Reset sets it to 1 so a fresh control reports 0 percent rather
        /// than dividing by zero.
        /// </summary>
        private int prgmax;
        public ProgressControl()
        {
            string[] us = null;
            this.log = new Logger();
            this.upwt = new AlarmWatch();
            us = new string[4];
            us[0] = "";
            us[1] = "．";
            us[2] = "．．";
            us[3] = "．．．";
            this.ups = us;
            // The logger is set up only here; Reset calls just log.Clear(), and a Logger assigned
            // through the Log setter does not get this capacity, format or type list.
            log.Capacity = 100;
            log.Format = "HH:mm:ss # ['type'] 'message'";
            log.Types.Add(ProgressLogType.Infomation);
            log.Types.Add(ProgressLogType.Warning);
            log.Types.Add(ProgressLogType.Error);
            log.Types.Add(ProgressLogType.Result);
            // Reset must come after the logger and timer are created, because it calls into both.
            Reset();
        }
        public ProgressState State
        {
            get
            {
                return stt;
            }
            set
            {
                stt = value;
            }
        }
        public bool IsError
        {
            get
            {
                return err;
            }
            set
            {
                err = value;
            }
        }
        public bool IsWarning
        {
            get
            {
                return war;
            }
            set
            {
                war = value;
            }
        }
        public string Message
        {
            get
            {
                return msg;
            }
            set
            {
                msg = value;
            }
        }
        public Logger Log
        {
            get
            {
                return log;
            }
            set
            {
                log = value;
            }
        }
        public AlarmWatch UpdateTimer
        {
            get
            {
                return upwt;
            }
            set
            {
                upwt = value;
            }
        }
        public int Maximum
        {
            get
            {
                return prgmax;
            }
            set
            {
                prgmax = value;
            }
        }
        public int Count
        {
            get
            {
                return prgcnt;
            }
            set
            {
                prgcnt = value;
            }
        }
        /// <summary>
        /// Returns everything to the constructor's starting values but leaves the logger's setup in
        /// place.
        /// </summary>
        public void Reset()
        {
            stt = ProgressState.None;
            err = false;
            war = false;
            msg = "";
            log.Clear();
            prgcnt = 0;
            prgmax = 1;
            upcnt = 0;
            uptxt = "";
            upwt.Reset();
        }
        /// <summary>
        /// Copies state, error flag, message and the logger's whole text into a new item, so later
        /// changes to this control do not reach it; IsWarning, Count and Maximum are not carried.
        /// </summary>
        public ProgressItem CreateProgressItem(CommunicationWork work)
        {
            ProgressItem pgs = new ProgressItem();
            pgs.State = stt;
            pgs.IsError = err;
            pgs.Message = msg;
            pgs.LogText = log.GetText();
            pgs.Work = work;
            return pgs;
        }
        public ProgressItem CreateProgressItem()
        {
            return CreateProgressItem(CommunicationWork.None);
        }
        /// <summary>
        /// Infomation, Warning and Error all force State to Active and log at their own type; only
        /// Warning and Error raise a flag, which stays set until Start or Reset.
        /// </summary>
        public void Infomation(string text)
        {
            stt = ProgressState.Active;
            log.Logging(ProgressLogType.Infomation, text);
        }
        public void Warning(string text)
        {
            stt = ProgressState.Active;
            war = true;
            log.Logging(ProgressLogType.Warning, text);
        }
        public void Error(string text)
        {
            stt = ProgressState.Active;
            err = true;
            log.Logging(ProgressLogType.Error, text);
        }
        /// <summary>
        /// State becomes Ready and the caption is both the message and the first log line; flags,
        /// counters and the dot cycle restart and the timer starts. Maximum must be nonzero for
        /// ToPercentage.
        /// </summary>
        public void Start(int maximum, string caption)
        {
            stt = ProgressState.Ready;
            msg = caption;
            log.Logging(ProgressLogType.Infomation, caption);
            err = false;
            war = false;
            upcnt = 0;
            uptxt = caption;
            prgcnt = 0;
            prgmax = maximum;
            upwt.Start();
        }
        /// <summary>
        /// Meant to be polled. It does nothing until the timer alarms, then restarts the timer,
        /// advances the dot index modulo ups.Length and rebuilds the message. With caption Send,
        /// upcnt is 0 after Start, so the first alarm gives 1 and Send中．; the fourth wraps 4 % 4 to
        /// 0 and gives Send中 with no dots.
        /// </summary>
        public void ActiveCheck()
        {
            if (upwt.IsAlarm())
            {
                stt = ProgressState.Active;
                upwt.Reset();
                upwt.Start();
                upcnt++;
                upcnt %= ups.Length;
                msg = uptxt + "中" + ups[upcnt];
            }
        }
        /// <summary>
        /// Logs the text as information but leaves the message alone, so the animated caption stays
        /// visible.
        /// </summary>
        public void Update(string text)
        {
            stt = ProgressState.Update;
            log.Logging(ProgressLogType.Infomation, text);
        }
        /// <summary>
        /// Replaces the message without logging it, unlike Finish and Exit.
        /// </summary>
        public void Reply(string message)
        {
            stt = ProgressState.Reply;
            msg = message;
        }
        /// <summary>
        /// Sets Count to Maximum so ToPercentage reports 100, resets the dot cycle and timer, and
        /// logs the message as a Result entry.
        /// </summary>
        public void Finish(string message)
        {
            stt = ProgressState.Finish;
            msg = message;
            prgcnt = prgmax;
            upcnt = 0;
            upwt.Reset();
            log.Logging(ProgressLogType.Result, message);
        }
        /// <summary>
        /// Unlike Finish, drops Count to 0, so ToPercentage reports 0, and logs the message only as
        /// information.
        /// </summary>
        public void Exit(string message)
        {
            stt = ProgressState.Exit;
            msg = message;
            prgcnt = 0;
            upcnt = 0;
            upwt.Reset();
            log.Logging(ProgressLogType.Infomation, message);
        }
        /// <summary>
        /// Integer division truncates: Count 3 of Maximum 8 gives 300 / 8 = 37. A Count above
        /// Maximum gives more than 100, and the product Count * 100 is computed in int.
        /// </summary>
        public int ToPercentage()
        {
            return prgcnt * 100 / prgmax;
        }
    }
    /// <summary>
    /// One queued command: a command byte, an index byte and optional text. The constructors
    /// without an index use 0, and HasText is true only when a text argument was given, so an empty
    /// string passed as text still counts as text.
    /// </summary>
    public class CommunicationItem
    {
        private byte cmd;
        private byte idx;
        private bool hstx;
        private string txt;
        public CommunicationItem(byte command, byte index, string text)
        {
            cmd = command;
            idx = index;
            hstx = true;
            txt = text;
        }
        public CommunicationItem(byte command, byte index)
        {
            cmd = command;
            idx = index;
            hstx = false;
            txt = "";
        }
        public CommunicationItem(byte command, string text)
        {
            cmd = command;
            idx = 0;
            hstx = true;
            txt = text;
        }
        public CommunicationItem(byte command)
        {
            cmd = command;
            idx = 0;
            hstx = false;
            txt = "";
        }
        public byte Command
        {
            get
            {
                return cmd;
            }
            set
            {
                cmd = value;
            }
        }
        public byte Index
        {
            get
            {
                return idx;
            }
            set
            {
                idx = value;
            }
        }
        public bool HasText
        {
            get
            {
                return hstx;
            }
            set
            {
                hstx = value;
            }
        }
        public string Text
        {
            get
            {
                return txt;
            }
            set
            {
                txt = value;
            }
        }
    }
    /// <summary>
    /// FIFO wrapper around Queue&lt;CommunicationItem&gt;; each byte overload builds an item with
    /// the matching constructor and enqueues it.
    /// </summary>
    public class CommunicationItemQueue
    {
        private Queue<CommunicationItem> items;
        public CommunicationItemQueue()
        {
            items = new Queue<CommunicationItem>();
        }
        public int Count
        {
            get
            {
                return items.Count;
            }
        }
        public void Clear()
        {
            items.Clear();
        }
        public void Enqueue(byte command, byte index, string text)
        {
            Enqueue(new CommunicationItem(command, index, text));
        }
        public void Enqueue(byte command, byte index)
        {
            Enqueue(new CommunicationItem(command, index));
        }
        public void Enqueue(byte command, string text)
        {
            Enqueue(new CommunicationItem(command, text));
        }
        public void Enqueue(byte command)
        {
            Enqueue(new CommunicationItem(command));
        }
        public void Enqueue(CommunicationItem item)
        {
            items.Enqueue(item);
        }
        /// <summary>
        /// Dequeue and Peek throw InvalidOperationException when Count is 0, so check Count before
        /// calling them.
        /// </summary>
        public CommunicationItem Dequeue()
        {
            return items.Dequeue();
        }
        public CommunicationItem Peek()
        {
            return items.Peek();
        }
    }
    /// <summary>
    /// Texts for one piece of work: a caption, a pass text and a fail text, with Result holding
    /// whichever one CommunicationControl.Result chose or the text Cancel gave.
    /// </summary>
    public class CommunicationMessage
    {
        private string cap;
        private string pass;
        private string fail;
        private string comp;
        public CommunicationMessage()
        {
            Clear();
        }
        public string Caption
        {
            get
            {
                return cap;
            }
            set
            {
                cap = value;
            }
        }
        public string Pass
        {
            get
            {
                return pass;
            }
            set
            {
                pass = value;
            }
        }
        public string Fail
        {
            get
            {
                return fail;
            }
            set
            {
                fail = value;
            }
        }
        public string Result
        {
            get
            {
                return comp;
            }
            set
            {
                comp = value;
            }
        }

        public void Clear()
        {
            cap = "";
            pass = "";
            fail = "";
            comp = "";
        }
    }
    /// <summary>
    /// Holds the state of one communication run, with the queue and messages it works from; Start
    /// promotes the requested work, and Result or Cancel ends the run.
    /// </summary>
    public class CommunicationControl
    {
        private CommunicationState stt;
        private CommunicationWork wrk;
        /// <summary>
        /// Requested work waiting for Start, which moves it into wrk and clears it; Cancel also
        /// clears it.
        /// </summary>
        private CommunicationWork qwk;
        private CommunicationMessage msg;
        private CommunicationItemQueue items;
        private Counter errcnt;
        private AlarmWatch ltwt;
        private CommunicationItem cur;
        private bool islt;
        public CommunicationControl()
        {
            msg = new CommunicationMessage();
            items = new CommunicationItemQueue();
            errcnt = new Counter();
            ltwt = new AlarmWatch();
            Reset();
        }
        public CommunicationState State
        {
            get
            {
                return stt;
            }
            set
            {
                stt = value;
            }
        }
        public CommunicationWork Work
        {
            get
            {
                return wrk;
            }
            set
            {
                wrk = value;
            }
        }
        public CommunicationWork RequestWork
        {
            get
            {
                return qwk;
            }
            set
            {
                qwk = value;
            }
        }
        public CommunicationMessage Message
        {
            get
            {
                return msg;
            }
            set
            {
                msg = value;
            }
        }
        public CommunicationItemQueue Items
        {
            get
            {
                return items;
            }
            set
            {
                items = value;
            }
        }
        public Counter ErrorCounter
        {
            get
            {
                return errcnt;
            }
            set
            {
                errcnt = value;
            }
        }
        public AlarmWatch LatencyTimer
        {
            get
            {
                return ltwt;
            }
            set
            {
                ltwt = value;
            }
        }
        public CommunicationItem CurrentItem
        {
            get
            {
                return cur;
            }
            set
            {
                cur = value;
            }
        }
        public bool IsLatency
        {
            get
            {
                return islt;
            }
            set
            {
                islt = value;
            }
        }
        /// <summary>
        /// Empties the messages, error counter and queue and resets the latency timer, but leaves
        /// State and both works alone; Reset does both.
        /// </summary>
        public void Clear()
        {
            msg.Clear();
            errcnt.Clear();
            items.Clear();
            ltwt.Reset();
        }
        /// <summary>
        /// Drops the running work but keeps queued items, messages and RequestWork, so a pending
        /// request survives.
        /// </summary>
        public void Idle()
        {
            stt = CommunicationState.Idle;
            wrk = CommunicationWork.None;
        }
        /// <summary>
        /// Picks Request when items are queued and Review when the queue is empty: 2 items give
        /// Request, 0 give Review. A second Start without a new request sets Work to None, because
        /// the request was already cleared.
        /// </summary>
        public void Start()
        {
            if (items.Count > 0)
            {
                stt = CommunicationState.Request;
            }
            else
            {
                stt = CommunicationState.Review;
            }
            wrk = qwk;
            qwk = CommunicationWork.None;
        }
        /// <summary>
        /// Ignored once State is Exit, so a run that has exited keeps its result; otherwise stores
        /// the message as the result and clears any pending request, leaving Work and the queue as
        /// they are.
        /// </summary>
        public void Cancel(string message)
        {
            if (stt != CommunicationState.Exit)
            {
                msg.Result = message;
                stt = CommunicationState.Cancel;
                qwk = CommunicationWork.None;
            }
        }
        public void Reset()
        {
            stt = CommunicationState.Idle;
            wrk = CommunicationWork.None;
            qwk = CommunicationWork.None;
            Clear();
        }
        /// <summary>
        /// Assigns Pass or Fail to Result, so later assignments to Pass or Fail do not change the
        /// chosen result.
        /// </summary>
        public void Result(bool pass)
        {
            stt = CommunicationState.Result;
            if (pass)
            {
                msg.Result = msg.Pass;
            }
            else
            {
                msg.Result = msg.Fail;
            }
        }
    }
}
