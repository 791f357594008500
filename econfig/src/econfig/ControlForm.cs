/*
 * A tool window through which the user sends control values and stop commands to a motor driver
 * and reads back its control parameters. The owner assigns the four delegate fields, passes the
 * write-side configuration to InitializeWriteParameter, applies limits and labels with
 * SetControlConfig, and pushes readings back through the two Update overloads. An edited digital
 * value is previewed in physical units and shown in bold until Enter or the apply button sends it
 * through ControlRequest. valCurrentControl holds the last value sent or reset. The change handler
 * reads it, and the send and stop handlers write it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Lanriro.AdvancedMotorDriver.TypeE;



namespace econfig
{
	public partial class ControlForm : Form
	{

		/// <summary>
		/// Receives the raw digital value from numCtrlDigital. It is invoked with no null check, so
		/// it must be assigned before Enter or the apply button is used.
		/// </summary>
		public delegate void ControlRequestHandler( int value );
		public ControlRequestHandler	ControlRequest = null;

		/// <summary>
		/// Receives a ControlStateCodeList stop code from one of the three stop buttons. Like the
		/// other delegates, it is called without a null check.
		/// </summary>
		public delegate void StopRequestHandler( byte state );
		public StopRequestHandler	StopRequest = null;

		public delegate void GetAllRequestHandler();
		public GetAllRequestHandler GetAllRequest = null;

		/// <summary>
		/// Receives the parameter index from SelectParameter and a ReplyStartCodeList Start or Stop
		/// code.
		/// </summary>
		public delegate void ReplyRequestHandler( byte index, byte start );
		public ReplyRequestHandler	ReplyRequest = null;

		/// <summary>
		/// Supplies ControlMethod and ControlPeriod for the preview in numCtrlDigital_ValueChanged.
		/// </summary>
		private ConfigParameter	wrConfig = null;
		private ControlParameter wrControl = null;

		/// <summary>
		/// The last digital value that was sent or reset to zero. The value box is drawn bold
		/// whenever its value differs from this one.
		/// </summary>
		private decimal		valCurrentControl;

		public ControlForm()
		{
		bool	created = false;

			try
			{
				InitializeComponent();

				InitializeUser();

				created = true;
			}
			finally
			{
				// If either initializer throws, the partly built form is disposed here, and the
				// exception still propagates to the caller.
				if( created == false ) { base.Dispose( true ); }
			}
		}

		public bool IsActive
		{
			set
			{
				grpSpec.Enabled		= value;

				grpCtrl.Enabled		= value;

				grpStop.Enabled		= value;

				grpPara.Enabled		= value;
			}

			get
			{
				// Only grpSpec is read, because the setter always gives all four groups the same
				// state.
				return( grpSpec.Enabled );
			}
		}

		public bool IsReplyActive
		{
			get
			{
				return( chkReplyStart.Checked );
			}
		}

		public int PPR
		{
			set
			{
				decimal	value2 = value;

				// numEncoder accepts values from 1 to 5000. A NumericUpDown throws when it is
				// given a value outside its range.
				numEncoder.Value = value2;
			}

			get
			{
				int	value2;

				value2 = (int)numEncoder.Value;

				return( value2 );
			}
		}
		
		public byte SelectParameter
		{
			set
			{
				// A value matching no case leaves the current selection unchanged. The radios
				// share tblPara, so checking one clears the others.
				switch( value )
				{
				case ControlParameterIndexList.State:       rdoControlState .Checked = true;	break;
				case ControlParameterIndexList.Output:      rdoMotorOut     .Checked = true;	break;
				case ControlParameterIndexList.Temperature: rdoTemperature  .Checked = true;	break;
				case ControlParameterIndexList.Current:     rdoCurrent      .Checked = true;	break;
				case ControlParameterIndexList.Absolute:    rdoAbsolute     .Checked = true;	break;
				case ControlParameterIndexList.Relative:    rdoRelative     .Checked = true;	break;
				}
			}

			get
			{
				byte	value;

				if(      rdoControlState .Checked == true ) { value = ControlParameterIndexList.State; }
				else if( rdoMotorOut     .Checked == true ) { value = ControlParameterIndexList.Output; }
				else if( rdoTemperature  .Checked == true ) { value = ControlParameterIndexList.Temperature; }
				else if( rdoCurrent      .Checked == true ) { value = ControlParameterIndexList.Current; }
				else if( rdoAbsolute     .Checked == true ) { value = ControlParameterIndexList.Absolute; }
				else if( rdoRelative     .Checked == true ) { value = ControlParameterIndexList.Relative; }
				else                                        { value = ControlParameterIndexList.State; }

				return( value );
			}
		}

		private void InitializeUser()
		{
		int	value;

			value = 0;

			// Starts at 0 so that it matches the designer's initial numCtrlDigital value, which
			// makes the font regular at first.
			valCurrentControl = value;
		}
		
		public void InitializeWriteParameter( ConfigParameter cfg , ControlParameter ctl )
		{
			// These references are kept, not copied, so later changes made by the owner to cfg are
			// seen by the preview.
			wrConfig = cfg;

			wrControl = ctl;
		}
		
		public void SetControlConfig( ConfigParameter cfg )
		{
		int	ccw_max = +1707;	// DIGITAL値上限 (CCW)
		int	cw_max  = -1707;	// DIGITAL値下限 ( CW)
		
		int	torque_max = Int32.MaxValue;
		int	torque_min = Int32.MinValue;

			switch( cfg.ControlMethod )
			{
			case ControlMethodCodeList.OpenLoop  :

				grpCtrl .Text = "モータ制御（オープンループ）";
			    
				// The open-loop limits come from the configuration. Current control uses a fixed
				// range of ±1707, and velocity and position control allow the full int range.
				// Maximum is set before Minimum. A NumericUpDown pulls its Value into a new range,
				// which can raise ValueChanged and so needs wrConfig to be set already.
				numCtrlDigital .Maximum = cfg.PositiveMax;
				numCtrlDigital .Minimum = cfg.NegativeMax;

				// These texts only reset the preview format until the next value change. An
				// unlisted ControlMethod leaves the previous texts in place.
				txtCtrlValue   .Text    = "0.0";
				lblCtrlUnit    .Text    = "[%]";

				break;

			case ControlMethodCodeList.Current   :

				grpCtrl .Text = "モータ制御（電流制御）";
			
				numCtrlDigital .Maximum = ccw_max;
				numCtrlDigital .Minimum = cw_max;

				txtCtrlValue   .Text    = "0.00";
				lblCtrlUnit    .Text    = "[A]";

				break;

			case ControlMethodCodeList.Velocity  :

				grpCtrl .Text = "モータ制御（速度制御）";
				
				numCtrlDigital .Maximum = torque_max;
				numCtrlDigital .Minimum = torque_min;

				txtCtrlValue   .Text    = "0";
				lblCtrlUnit    .Text    = "[rpm]";

				break;

			case ControlMethodCodeList.Position  :

				grpCtrl .Text = "モータ制御（位置制御）";
				
				numCtrlDigital .Maximum = torque_max;
				numCtrlDigital .Minimum = torque_min;

				txtCtrlValue   .Text    = "0.0";
				lblCtrlUnit    .Text    = "[°]";

				break;
			}
		
			switch( cfg.ReplyMode )
			{
			// Only Periodic enables the periodic-reply toggle. None disables reading entirely, and
			// Echo and GetOnly allow the refresh-all button only.
			case ControlReplyCodeList.None     :

				grpPara       .Text = "制御パラメータ（応答無し）";

				btnGetAll     .Enabled = false;

				chkReplyStart .Enabled = false;

				tblPara       .Enabled = false;

				break;

			case ControlReplyCodeList.Echo     :

				grpPara       .Text = "制御パラメータ（エコー応答）";

				btnGetAll     .Enabled = true;

				chkReplyStart .Enabled = false;

				tblPara       .Enabled = true;

				break;

			case ControlReplyCodeList.GetOnly  :

				grpPara       .Text = "制御パラメータ（パラメータのみ応答）";

				btnGetAll     .Enabled = true;

				chkReplyStart .Enabled = false;

				tblPara       .Enabled = true;

				break;

			case ControlReplyCodeList.Periodic :

				grpPara       .Text = "制御パラメータ（定期応答）";

				btnGetAll     .Enabled = true;

				chkReplyStart .Enabled = true;

				tblPara       .Enabled = true;

				break;
			}
			
			// A period of 10, for example, shows as "10 [ms]".
			lblCtrlPeriod  .Text = string.Format( "{0:D} [ms]" , cfg.ControlPeriod );

			lblReplyPeriod .Text = string.Format( "{0:D} [ms]" , cfg.ReplyPeriod   );
		}
		
		public void Update( byte start )
		{
			// Any code other than Start is treated as stopped. While replies are running the
			// radios are locked, so the reported parameter cannot be changed under the running
			// request.
			if( start == ReplyStartCodeList.Start )
			{
				chkReplyStart   .Text    = "定期応答停止";
				chkReplyStart   .Checked = true;

				rdoControlState .Enabled = false;
				rdoMotorOut     .Enabled = false;
				rdoTemperature  .Enabled = false;
				rdoCurrent      .Enabled = false;
				rdoAbsolute     .Enabled = false;
				rdoRelative     .Enabled = false;
			}
			else
			{
				chkReplyStart   .Text    = "定期応答開始";
				chkReplyStart   .Checked = false;

				rdoControlState .Enabled = true;
				rdoMotorOut     .Enabled = true;
				rdoTemperature  .Enabled = true;
				rdoCurrent      .Enabled = true;
				rdoAbsolute     .Enabled = true;
				rdoRelative     .Enabled = true;
			}
		}

		public void Update( ConfigParameter cfg , ControlParameter ctl )
		{
			// With no reply mode every readout shows "-", whatever ctl holds.
			if( cfg.ReplyMode == ControlReplyCodeList.None )
			{
				lblControlState		.Text = "-";
				lblMotorOut			.Text = "-";
				lblTemperature		.Text = "-";
				lblCurrent			.Text = "-";
				lblAbsolute			.Text = "-";
				lblDegree			.Text = "-";
				lblRelative			.Text = "-";
				lblRPM				.Text = "-";
			}
			else
			{
				lblControlState		.Text = ControlStateCodeList.FindText( ctl.State );


				double motor_ratio = DataConverter.ToDutyPercent( ctl.Output );

				lblMotorOut			.Text = motor_ratio.ToString( "F1" );


				double motor_temp  = DataConverter.ToTemperatureDegC( ctl.Temperature );

				lblTemperature		.Text = motor_temp .ToString( "F1" );


				double motor_p3phase = DataConverter.ToCurrentAmpere( ctl.Current );

				lblCurrent			.Text = motor_p3phase .ToString( "F2" );


				int degree_pulse = ctl.Absolute;

				lblAbsolute			.Text = degree_pulse .ToString( "D" );

				// The degree and rpm conversions use the resolution currently entered in
				// numEncoder, not a stored value. Editing the box therefore changes these readouts
				// at the next Update.
				double degree	   = DataConverter.ToAbsoluteDegree( (int)numEncoder.Value , ctl.Absolute );

				lblDegree			.Text = degree .ToString( "F1" );


				int	rpm_pulse = ctl.Relative;

				lblRelative			.Text = rpm_pulse .ToString( "D" );

				// The rpm conversion also needs the control period, because Relative is a pulse
				// count per period.
				double rpm		   = DataConverter.ToRelativeRPM( (int)numEncoder.Value , cfg.ControlPeriod , ctl.Relative );

				lblRPM				.Text = rpm .ToString( "F1" );
			}
		}

		private void numCtrlDigital_ValueChanged( object sender, EventArgs e )
		{
		double	val;
		int		current;
		decimal	def;

			// The cast to int truncates any fraction. The designer gives the control no decimal
			// places, so the value is already whole.
			current = (int)numCtrlDigital .Value;

			def = current;

			// For example, after 0 has been sent, typing 100 turns the font bold, and returning to
			// 0 makes it regular again.
			if( valCurrentControl == def ) { SetDigitalFont( FontStyle.Regular ); }
			else                           { SetDigitalFont( FontStyle.Bold ); }


			// wrConfig must be set through InitializeWriteParameter before the first value change,
			// or this dereference throws. The preview uses the same converters as the readout, so
			// e.g. in velocity mode the digital value is turned into rpm with the current encoder
			// resolution and control period.
			switch( wrConfig.ControlMethod )
			{
			case ControlMethodCodeList.OpenLoop  :
					
				val = DataConverter.ToDutyPercent( current );

				txtCtrlValue .Text = val .ToString( "F1" );

				break;

			case ControlMethodCodeList.Current   :
					
				val = DataConverter.ToCurrentAmpere( current );

				txtCtrlValue .Text = val .ToString( "F2" );

				break;

			case ControlMethodCodeList.Velocity  :

				val = DataConverter.ToRelativeRPM( (int)numEncoder.Value , wrConfig.ControlPeriod , current );

				txtCtrlValue .Text = val .ToString( "F0" );

				break;

			case ControlMethodCodeList.Position  :

				val = DataConverter.ToAbsoluteDegree( (int)numEncoder.Value , current );

				txtCtrlValue .Text = val .ToString( "F1" );

				break;
			}


		}
		
		/// <summary>
		/// デジタル値の文字の太さを変える．同じ太さなら作らず，前にここで作ったフォントは解放する．
		/// </summary>
		private void SetDigitalFont( FontStyle style )
		{
		Font	font = numCtrlDigital .Font;

			if( font.Style == style ) { return; }

			numCtrlDigital .Font = new Font( font , style );

			// The first font is the window's own, which stays in use.
			if( font != Font ) { font.Dispose(); }
		}

		private void numCtrlDigital_KeyPress( object sender, KeyPressEventArgs e )
		{
		decimal	val;

			// 13 is the carriage return sent by the Enter key, and every other key is ignored
			// here.
			if( e.KeyChar != 13 ) { return; }
			
			val	= numCtrlDigital .Value;
			
			ControlRequest( (int)val );
			
			// Value is read again after the callback, so valCurrentControl matches whatever the
			// box shows once the handler returns.
			val		= numCtrlDigital .Value;

			valCurrentControl = val;
			
			SetDigitalFont( FontStyle.Regular );

		}

		private void btnCtrlUpdate_Click( object sender, EventArgs e )
		{
		decimal	val;

			val	= numCtrlDigital .Value;
			
			// This does the same work as pressing Enter in numCtrlDigital_KeyPress.
			ControlRequest( (int)val );
			
			val		= numCtrlDigital .Value;

			valCurrentControl = val;
			
			SetDigitalFont( FontStyle.Regular );
		}

		private void numCtrlDigital_Validated( object sender, EventArgs e )
		{

		}

		private void btnMotorDisable_Click( object sender, EventArgs e )
		{
		int	val;
		decimal	def;

			val = 0;

			// The stop code is sent first, and then the box is reset to zero. If the box held 100,
			// setting it to 0 raises ValueChanged while valCurrentControl is still 100, which
			// turns the font bold. The following SetDigitalFont call puts it back to regular
			// before the stored value becomes 0.
			StopRequest( ControlStateCodeList.MotorDisable );

			def = val;

			numCtrlDigital .Value = def;

			SetDigitalFont( FontStyle.Regular );

			def = val;

			valCurrentControl = def;
		}
		
		private void btnMotorFree_Click( object sender, EventArgs e )
		{
		int	val;
		decimal	def;

			val = 0;

			// This follows the same reset sequence as btnMotorDisable_Click, with the free code.
			StopRequest( ControlStateCodeList.MotorFree );

			def = val;

			numCtrlDigital .Value = def;

			SetDigitalFont( FontStyle.Regular );

			def = val;

			valCurrentControl = def;
		}

		private void btnMotorBrake_Click( object sender, EventArgs e )
		{
		int	val;
		decimal	def;

			val = 0;

			// This follows the same reset sequence as btnMotorDisable_Click, with the brake code.
			StopRequest( ControlStateCodeList.MotorBrake );

			def = val;

			numCtrlDigital .Value = def;
			SetDigitalFont( FontStyle.Regular );

			def = val;

			valCurrentControl = def;
		}

		private void btnGetAll_Click( object sender, EventArgs e )
		{
			// The owner does the actual fetch and is expected to show the results through
			// Update(cfg, ctl).
			GetAllRequest();
		}

		private void chkReplyStart_Click( object sender, EventArgs e )
		{
		byte	val;
		byte	start;

			start = ReplyStartCodeList.Stop;

			// The index follows the radio order defined in SelectParameter; start is Start when
			// the toggle is now checked, because Click fires after Checked has already flipped.
			val = SelectParameter;

			if( chkReplyStart.Checked == true ) { start = ReplyStartCodeList.Start; }
			else                                { start = ReplyStartCodeList.Stop; }

			// The toggle's caption and the radio locks are left unchanged here. They change only
			// when the owner calls Update(byte).
			ReplyRequest( val , start );
		}
	}
}
