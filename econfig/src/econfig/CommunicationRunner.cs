/*
 * Runs every exchange with the board from a 10 ms WinForms timer; each tick calls Step, which runs
 * one stage for the current CommunicationControl state. A work is prepared in Idle. Send, Receive
 * and Verify then handle its queued items one by one, resending on timeouts. Review applies the
 * result, and Result or Cancel finishes it. When no work is requested, Idle drains frames the
 * board sends on its own. Start requests Connect, and Finish chains Connect, SetControlMode and
 * ConfigReload before enabling the form. An AccessException from the port cancels the current work
 * with its message.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using EConfigCommunication;
using Lanriro.AdvancedMotorDriver.TypeE;



namespace econfig
{
	/// <summary>
	/// ボードとの通信を一つずつ進める．Timerで状態を進め，受信は待たずに読む．
	/// 進捗は標準出力に書く．
	/// </summary>
	public class CommunicationRunner
	{
		private AccessControl			port     = new AccessControl();
		private CommunicationControl	comm     = new CommunicationControl();
		private ProgressControl			progress = new ProgressControl();
		private Timer					timer    = new Timer();
		private ControlForm				form;

		// 通信中に押された要求は順に待たせる
		private Queue<CommunicationWork>	requests = new Queue<CommunicationWork>();

		/// <summary>
		/// These hold the latest values from the form callbacks. Prepare and Send read them when
		/// the work runs, not when it was queued.
		/// </summary>
		private int		ctlValue;
		private byte	stopState;
		private byte	replyIndex;
		private byte	replyStart;

		/// <summary>
		/// Hand prints a message only when it changes, and log lines only past shownLines. Idle
		/// resets the count for each new work.
		/// </summary>
		private string	shownMessage = "";
		private int		shownLines   = 0;

		public CommunicationRunner( ControlForm owner , string name , int rate )
		{
			form = owner;

			port.PortName = name;
			port.Baudrate = rate;

			// A work is cancelled once the error counter is full. Each wait for a reply lasts 200
			// ms.
			comm.ErrorCounter.Maximum           = 3;
			comm.LatencyTimer.AlarmMilliseconds = 200;
			progress.UpdateTimer.AlarmMilliseconds = 500;

			// The form stays inactive until the start-up chain has read the settings.
			form.IsActive = false;

			// The callbacks only queue works. Nothing is sent from the UI handlers themselves.
			form.ControlRequest = value => { ctlValue = value; requests.Enqueue( CommunicationWork.ControlApply ); };
			form.StopRequest    = state => { stopState = state; requests.Enqueue( CommunicationWork.ControlStop ); };
			form.GetAllRequest  = () => { requests.Enqueue( CommunicationWork.ControlReload ); };
			form.ReplyRequest   = ( index , start ) => { replyIndex = index; replyStart = start; requests.Enqueue( CommunicationWork.ControlReply ); };

			timer.Interval = 10;
			timer.Tick += ( sender , e ) => Step();
		}

		/// <summary>接続から始める (接続 → 制御モード → 設定の取得)</summary>
		public void Start()
		{
			// Only the request is set here. The first tick picks it up in Idle.
			comm.RequestWork = CommunicationWork.Connect;

			timer.Start();
		}

		/// <summary>途中の通信を打ち切って切断する</summary>
		public void Close()
		{
			// Stopping the timer leaves the loop below as the only caller of Step.
			timer.Stop();

			// Work in progress and waiting requests are dropped, so Disconnect is the next work to
			// run.
			comm.Reset();
			requests.Clear();
			comm.RequestWork = CommunicationWork.Disconnect;

			// The do-while runs Step at least once, because the state may already be Idle before
			// Disconnect is taken up. Disconnect queues no items, so Send passes straight to
			// Review, where the port is closed.
			do { Step(); } while( comm.State != CommunicationState.Idle );
		}

		private void Step()
		{
			try
			{
				switch( comm.State )
				{
				case CommunicationState.Idle    : Idle();          break;
				case CommunicationState.Request : Send();          break;
				case CommunicationState.Reply   : Receive();       break;
				case CommunicationState.Verify  : Verify();        break;
				case CommunicationState.Review  : Review();        break;
				case CommunicationState.Result  : Finish( true );  break;
				case CommunicationState.Cancel  : Finish( false ); break;
				}
			}
			catch( AccessException ex )
			{
				// The Cancel state is finished by Finish on a later tick.
				comm.Cancel( ex.Message );
			}

			// Progress is printed after each stage while a work runs. Nothing is printed in Idle.
			if( comm.State != CommunicationState.Idle ) { Hand( comm.Work ); }
		}

		private void Idle()
		{
			// A work set by Finish in the start-up chain goes before requests queued by the form.
			if( comm.RequestWork == CommunicationWork.None && requests.Count > 0 ) { comm.RequestWork = requests.Dequeue(); }

			if( comm.RequestWork == CommunicationWork.None )
			{
				// 定期応答などの届いた分を読む
				while( port.IsOpen && ReadFrame() ) { }

				return;
			}

			comm.Clear();
			progress.Reset();
			shownLines = 0;

			// Prepare fills the items first, so progress.Start below knows their count.
			Prepare( comm.RequestWork , comm.Message , comm.Items );

			comm.Start();

			progress.Start( comm.Items.Count , comm.Message.Caption );
		}

		private void Prepare( CommunicationWork work , CommunicationMessage msg , CommunicationItemQueue items )
		{
			switch( work )
			{
			case CommunicationWork.Connect :
				msg.Caption = "接続";             msg.Pass = "接続しました。";     msg.Fail = "接続できませんでした。";
				break;

			case CommunicationWork.Disconnect :
				msg.Caption = "切断";             msg.Pass = "切断しました。";     msg.Fail = "切断できませんでした。";
				break;

			case CommunicationWork.SetControlMode :
				msg.Caption = "制御モードへの変更"; msg.Pass = "制御モードに変更しました。"; msg.Fail = "制御モードに変更できませんでした。";
				// The text is only for display. Send always puts the control mode in the frame.
				items.Enqueue( CommandCodeList.ModeSet , ModeCodeList.FindText( ModeCodeList.Control ) );
				break;

			case CommunicationWork.ConfigReload :
				msg.Caption = "設定の取得";       msg.Pass = "設定を取得しました。"; msg.Fail = "設定を取得できませんでした。";
				// Each ConfigGet reply is unpacked into the same ReadFormat.Data.Config at its own
				// offsets. After all items, it holds every field that Review passes to the form.
				foreach( byte code in ConfigParameterIndexList.GetCodes() )
				{
					items.Enqueue( CommandCodeList.ConfigGet , code , ConfigParameterIndexList.FindText( code ) );
				}
				break;

			case CommunicationWork.ControlApply :
				msg.Caption = "制御値の適用";     msg.Pass = "制御値を適用しました。"; msg.Fail = "制御値を適用できませんでした。";
				items.Enqueue( CommandCodeList.MotorControl , ctlValue.ToString() );
				break;

			case CommunicationWork.ControlStop :
				msg.Caption = "モータの停止";     msg.Pass = "モータを停止しました。"; msg.Fail = "モータを停止できませんでした。";
				items.Enqueue( CommandCodeList.MotorStop , ControlStateCodeList.FindText( stopState ) );
				break;

			case CommunicationWork.ControlReload :
				msg.Caption = "制御パラメータの取得"; msg.Pass = "制御パラメータを取得しました。"; msg.Fail = "制御パラメータを取得できませんでした。";
				foreach( byte code in ControlParameterIndexList.GetCodes() )
				{
					items.Enqueue( CommandCodeList.ControlGet , code , ControlParameterIndexList.FindText( code ) );
				}
				break;

			case CommunicationWork.ControlReply :
				// The pass and fail messages are built from the name of the requested start or
				// stop.
				msg.Caption = "定期応答の開始・終了"; msg.Pass = ReplyStartCodeList.FindText( replyStart ) + "しました。"; msg.Fail = ReplyStartCodeList.FindText( replyStart ) + "できませんでした。";
				items.Enqueue( CommandCodeList.ReplyStart , replyIndex , ReplyStartCodeList.FindText( replyStart ) );
				break;
			}
		}

		private void Send()
		{
		CommunicationItem	item;
		// The same write format is reused for every frame. Each field is overwritten in Send.
		DataFormat			data = port.WriteFormat.Data;

			// With no items left, the work moves on to Review.
			if( comm.Items.Count == 0 ) { comm.State = CommunicationState.Review; return; }

			// Peek, not Dequeue, keeps the item for a resend. Verify removes it once it is
			// answered.
			item = comm.Items.Peek();
			comm.CurrentItem = item;

			// Each command takes only its own fields; SetControlMode is the only work that sets a mode.
			data.Command      = item.Command;
			data.Index        = item.Index;
			data.Mode         = ModeCodeList.Control;
			data.ControlValue = ctlValue;
			data.MotorStop    = stopState;
			data.ReplyStart   = replyStart;

			// A stale reply in the read buffer must not pass as the answer to this request.
			port.ReadFormat.Data.Command = CommandCodeList.None;

			port.Write();

			// 制御モード応答方法で応答の無いコマンドは書けば済む
			if( IsUnanswered( item.Command ) ) { comm.State = CommunicationState.Verify; return; }

			// The latency timer measures from this send, and Receive checks it.
			comm.LatencyTimer.Reset();
			comm.LatencyTimer.Start();

			comm.State = CommunicationState.Reply;
		}

		private void Receive()
		{
			// Reads every complete frame now buffered. Frames that are neither an error nor the
			// reply are skipped, though ReadFrame still shows ControlGet answers.
			while( ReadFrame() )
			{
				// An error frame from the board cancels the work with the text of its error code.
				if( port.IsError ) { comm.Cancel( ErrorCodeList.FindText( port.ReadFormat.Data.Error ) ); return; }

				if( port.IsReply ) { comm.State = CommunicationState.Verify; return; }
			}

			progress.ActiveCheck();

			// When the latency timer alarms, the state goes back to Request, which sends the same
			// peeked item again. This repeats until the counter is full.
			if( comm.LatencyTimer.IsAlarm() )
			{
				comm.ErrorCounter.Increment();

				if( comm.ErrorCounter.IsFull ) { comm.Cancel( "応答がありません。" ); }
				else
				{
					progress.Warning( "応答がないため再送します。" );

					comm.State = CommunicationState.Request;
				}
			}
		}

		private void Verify()
		{
		CommunicationItem	item = comm.Items.Dequeue();

			// Clearing the counter makes the retries count per item, not per work.
			comm.ErrorCounter.Clear();

			progress.Count = progress.Count + 1;
			progress.Update( CommandCodeList.FindText( item.Command ) + "：" + item.Text );

			comm.State = CommunicationState.Request;
		}

		private void Review()
		{
		DataFormat	data = port.ReadFormat.Data;

			switch( comm.Work )
			{
			// Connect has no items, so the port is opened here. PurgeRx drops bytes that arrived
			// before the connection.
			case CommunicationWork.Connect :
				port.Open();
				port.PurgeRx();
				break;

			case CommunicationWork.Disconnect :
				if( port.IsOpen ) { port.Close(); }
				break;

			case CommunicationWork.ConfigReload :
				// The settings just read seed the form's write values and its control setup before
				// the display is updated.
				form.InitializeWriteParameter( data.Config , data.Control );
				form.SetControlConfig( data.Config );
				form.Update( data.Config , data.Control );
				break;

			case CommunicationWork.ControlReload :
				form.Update( data.Config , data.Control );
				break;

			case CommunicationWork.ControlReply :
				form.Update( replyStart );
				break;
			}

			// Result moves the state on, and Finish runs on the next tick.
			comm.Result( true );
		}

		private void Finish( bool pass )
		{
		// The work is kept in a local because the chain below runs after comm.Idle().
		CommunicationWork	work = comm.Work;

			if( pass ) { progress.Finish( comm.Message.Result ); }
			else
			{
				progress.Error( comm.Message.Result );
				progress.Exit( comm.Message.Fail );
			}

			// Hand runs before comm.Idle() so the final message is printed with this work.
			Hand( work );

			comm.Idle();

			// 起動の順: 接続 → 制御モード → 設定の取得 → 操作できる
			if( pass && work == CommunicationWork.Connect        ) { comm.RequestWork = CommunicationWork.SetControlMode; }
			if( pass && work == CommunicationWork.SetControlMode ) { comm.RequestWork = CommunicationWork.ConfigReload; }
			if( pass && work == CommunicationWork.ConfigReload   ) { form.IsActive = true; }

			// 開始・終了できなかったときはボタンを元に戻す
			if( !pass && work == CommunicationWork.ControlReply )
			{
				// On failure, the form is shown the opposite of what was asked, which is the state
				// the board kept.
				form.Update( replyStart == ReplyStartCodeList.Start ? ReplyStartCodeList.Stop : ReplyStartCodeList.Start );
			}
		}

		/// <summary>設定の取得で読んだ制御モード応答方法で，ボードが応答しないコマンドか</summary>
		private bool IsUnanswered( byte command )
		{
		// The reply mode comes from the ConfigGet replies of ConfigReload. Before that, it is
		// whatever ReadFormat holds.
		byte	mode = port.ReadFormat.Data.Config.ReplyMode;

			switch( command )
			{
			case CommandCodeList.MotorControl :
			// Under None and GetOnly, motor commands get no reply. ControlGet is answered unless
			// the mode is None.
			case CommandCodeList.MotorStop    : return( mode == ControlReplyCodeList.None || mode == ControlReplyCodeList.GetOnly );
			case CommandCodeList.ControlGet   : return( mode == ControlReplyCodeList.None );
			}

			return( false );
		}

		/// <summary>1フレーム読む．制御パラメータの応答は読み値の表示に反映する．</summary>
		private bool ReadFrame()
		{
			// Reads only what has arrived and stops at the end of one frame.
			port.Read();

			if( port.ReadFormat.State != FormatState.Complete ) { return( false ); }

			// ControlGet replies, including periodic ones, update the display whether they arrive
			// in Idle or in Receive.
			if( port.ReadFormat.Data.Command == CommandCodeList.ToReply( CommandCodeList.ControlGet ) )
			{
				form.Update( port.ReadFormat.Data.Config , port.ReadFormat.Data.Control );
			}

			return( true );
		}

		/// <summary>進捗をUIに渡す: メッセージと新しいログの行を標準出力に書く</summary>
		private void Hand( CommunicationWork work )
		{
		ProgressItem	item  = progress.CreateProgressItem( work );
		// Empty lines are dropped, so shownLines counts only the non-empty log lines.
		string[]		lines = item.LogText.Split( new string[] { Environment.NewLine } , StringSplitOptions.RemoveEmptyEntries );

			if( item.Message != shownMessage )
			{
				shownMessage = item.Message;

				Console.WriteLine( "[{0}] {1}" , item.Work , item.Message );
			}

			// Prints only the lines past shownLines, so each log line of a work is printed once.
			for( ; shownLines < lines.Length ; shownLines++ ) { Console.WriteLine( lines[ shownLines ] ); }
		}
	}
}
