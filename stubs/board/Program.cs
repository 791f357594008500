// Stand-in for the motor driver board (a device, not rebuilt here). It opens the other end of the
// serial line with the access library's AccessControl and answers each request from its own state:
// no motor is driven, and nothing is answered that the request and that state do not give.
// Start: mono board.exe <port name>, with the preload library of stubs/ptyioctl.c.
using System;
using System.Diagnostics;
using System.Reflection;
using System.Threading;
using Lanriro.AdvancedMotorDriver.TypeE;

namespace Board
{
	static class Program
	{
		static AccessControl port = new AccessControl();
		static DataFormat state = new DataFormat();
		static ConfigParameter saved = new ConfigParameter();
		static bool replying;
		static byte replyIndex;
		static Stopwatch replyWatch = new Stopwatch();

		static void Main( string[] args )
		{
			port.PortName = args[0];
			port.Open();
			Default();
			CopyAll( state.Config , saved );
			state.Mode = ModeCodeList.Config;
			state.Product.HardwareVersion = 0x010000;
			state.Product.FirmwareVersion = 0x010203;
			state.Product.TypeName = "TE01";
			state.Product.SerialNumber = "0001";
			state.Control.State = ControlStateCodeList.MotorDisable;
			state.Control.Temperature = 250;

			while( true )
			{
				port.Read();
				if( port.ReadFormat.State == FormatState.Complete ) { Answer( port.ReadFormat.Data ); }
				else if( replying && replyWatch.ElapsedMilliseconds >= state.Config.ReplyPeriod )
				{
					replyWatch.Restart();
					port.WriteFormat.Data.Command = CommandCodeList.ToReply( CommandCodeList.ControlGet );
					port.WriteFormat.Data.Index = replyIndex;
					Parameter( typeof( ControlParameterIndexList ) , replyIndex , state.Control , port.WriteFormat.Data.Control );
					port.Write();
				}
				else { Thread.Sleep( 1 ); }
			}
		}

		static void Default()
		{
			state.Config.SystemClock   = SystemClockCodeList.F64_0000MHz;
			state.Config.MasterInterface = CommInterfaceCodeList.USB;
			state.Config.MasterBaudRate = 115200;
			state.Config.ZeroState     = ZeroStateCodeList.MotorFree;
			state.Config.ControlMethod = ControlMethodCodeList.Velocity;
			state.Config.ReplyMode     = ControlReplyCodeList.Periodic;
			state.Config.ControlPeriod = 10;
			state.Config.ReplyPeriod   = 100;
			state.Config.PositiveMax   = 1000;
			state.Config.NegativeMax   = -1000;
		}

		static void Answer( DataFormat r )
		{
			DataFormat w = port.WriteFormat.Data;
			byte error = ErrorCodeList.Null;

			w.Command = CommandCodeList.ToReply( r.Command );
			w.Index = r.Index;
			switch( r.Command )
			{
			case CommandCodeList.Test:
				if( r.Index == TestItemIndexList.EchoData ) { w.Test.EchoData = r.Test.EchoData ?? new byte[0]; }
				else { w.Test.BlinkPeriod = state.Test.BlinkPeriod = r.Test.BlinkPeriod; }
				break;
			case CommandCodeList.ProductGet:
				if( !Parameter( typeof( ProductInfomationIndexList ) , r.Index , state.Product , w.Product ) ) { error = ErrorCodeList.SystemIndex; }
				break;
			case CommandCodeList.ErrorGet:     w.Error = state.Error; break;
			case CommandCodeList.ModeSet:      state.Mode = r.Mode; w.Mode = state.Mode; break;
			case CommandCodeList.ModeGet:      w.Mode = state.Mode; break;
			case CommandCodeList.DefaultLoad:  Default(); break;
			case CommandCodeList.UserConfigLoad: CopyAll( saved , state.Config ); break;
			case CommandCodeList.UserConfigSave: CopyAll( state.Config , saved ); break;
			case CommandCodeList.ConfigSet:
				Parameter( typeof( ConfigParameterIndexList ) , r.Index , r.Config , state.Config );
				goto case CommandCodeList.ConfigGet;
			case CommandCodeList.ConfigGet:
				if( !Parameter( typeof( ConfigParameterIndexList ) , r.Index , state.Config , w.Config ) ) { error = ErrorCodeList.ConfigIndex; }
				break;
			case CommandCodeList.EncorderClear:
				state.Control.Absolute = 0;
				state.Control.Relative = 0;
				break;
			case CommandCodeList.MotorStop:
				state.Control.State = r.MotorStop;
				state.Control.Output = 0;
				w.MotorStop = r.MotorStop;
				break;
			case CommandCodeList.MotorControl:
				state.Control.State = ControlStateCodeList.MotorControl;
				state.Control.Output = (short)r.ControlValue;
				w.ControlValue = r.ControlValue;
				break;
			case CommandCodeList.ControlGet:
				if( !Parameter( typeof( ControlParameterIndexList ) , r.Index , state.Control , w.Control ) ) { error = ErrorCodeList.ControlIndex; }
				break;
			case CommandCodeList.ReplyStart:
				if( state.Config.ReplyMode != ControlReplyCodeList.Periodic ) { error = ErrorCodeList.ControlReplyMode; }
				else if( NameOf( typeof( ControlParameterIndexList ) , r.Index ) == null ) { error = ErrorCodeList.ControlIndex; }
				else
				{
					replying = r.ReplyStart == ReplyStartCodeList.Start;
					replyIndex = r.Index;
					replyWatch.Restart();
					w.ReplyStart = r.ReplyStart;
				}
				break;
			default:
				error = ErrorCodeList.SystemCommand;
				break;
			}
			if( error != ErrorCodeList.Null )
			{
				state.Error = error;
				w.Command = CommandCodeList.Error;
				w.Error = error;
			}
			if( !Replies( r.Command ) ) { return; }
			port.WriteFormat.ID = port.ReadFormat.ID;
			port.Write();
		}

		// The control mode reply method: 応答無し answers no control command, 取得応答 only ControlGet.
		static bool Replies( byte command )
		{
			switch( command )
			{
			case CommandCodeList.MotorControl:
			case CommandCodeList.MotorStop:  return state.Config.ReplyMode == ControlReplyCodeList.Echo || state.Config.ReplyMode == ControlReplyCodeList.Periodic;
			case CommandCodeList.ControlGet: return state.Config.ReplyMode != ControlReplyCodeList.None;
			}
			return true;
		}

		// The index lists name their codes as the parameter classes name their properties.
		static string NameOf( Type list , byte code )
		{
			foreach( FieldInfo f in list.GetFields() )
			{
				if( f.IsLiteral && (byte)f.GetValue( null ) == code ) { return f.Name; }
			}
			return null;
		}

		// Copies the property that the code of the list names; false for a code not in the list.
		static bool Parameter( Type list , byte code , object from , object to )
		{
			string name = NameOf( list , code );
			if( name == null ) { return false; }
			PropertyInfo p = from.GetType().GetProperty( name );
			p.SetValue( to , p.GetValue( from , null ) , null );
			return true;
		}

		static void CopyAll( ConfigParameter from , ConfigParameter to )
		{
			foreach( byte code in ConfigParameterIndexList.GetCodes() )
			{
				Parameter( typeof( ConfigParameterIndexList ) , code , from , to );
			}
		}
	}
}
