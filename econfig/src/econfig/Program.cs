/*
 * Builds the control window and its board communication from the exe's configuration and runs the
 * window. On close, the window position, encoder pulses and selected parameter are written back
 * with a full save.
 */
using System;
using System.Configuration;
using System.Windows.Forms;

using EConfigConfiguration;
using Lanriro.AdvancedMotorDriver.TypeE;



namespace econfig
{
	public static class Program
	{
		[STAThread]
		static void Main()
		{
			Application.EnableVisualStyles();

			Application.Run( CreateForm( ConfigurationManager.OpenExeConfiguration( ConfigurationUserLevel.None ) ) );
		}

		/// <summary>
		/// 設定から制御ウィンドウとボードとの通信を作ってつなぐ．
		/// 表示で接続を始め，閉じるときに切断して設定を保存する．
		/// </summary>
		public static ControlForm CreateForm( Configuration config )
		{
		FormSection		forms = (FormSection)config.GetSection( KeyName.Form );
		HardwareSection	hard  = (HardwareSection)config.GetSection( KeyName.Hard );
		ControlForm		form  = new ControlForm();
		// The port name joins COM with the configured ID, so ID 3 gives COM3.
		CommunicationRunner	runner = new CommunicationRunner( form , "COM" + hard.Communication.ID , hard.Communication.BPS );

			form.PPR = hard.Control.PPR;

			// An empty selection keeps the window's default.
			if( hard.Control.Select != "" ) { form.SelectParameter = ControlParameterIndexList.FindCode( hard.Control.Select ); }

			// This is null when no window entry was saved yet, and the window then keeps its
			// default place.
			FormElement	place = forms.Forms[ KeyName.Control ];

			if( place != null )
			{
				form.Location = place.Location;
				form.Size     = place.Size;
			}

			form.Load += ( sender , e ) => runner.Start();

			form.FormClosed += ( sender , e ) =>
			{
				// The runner closes first, so the disconnect finishes before the settings are
				// saved.
				runner.Close();

				if( place == null )
				{
					// The entry is created on the first close, so the next start restores the
					// window place.
					forms.Forms.Add( KeyName.Control );

					place = forms.Forms[ KeyName.Control ];
				}

				place.Visible  = true;
				place.Location = form.Location;
				place.Size     = form.Size;

				hard.Control.PPR    = form.PPR;
				// The selection is stored as its text name, which CreateForm turns back into a
				// code with FindCode.
				hard.Control.Select = ControlParameterIndexList.FindText( form.SelectParameter );

				// Modified would drop the elements that were not changed under Mono.
				config.Save( ConfigurationSaveMode.Full );
			};

			return( form );
		}
	}
}
