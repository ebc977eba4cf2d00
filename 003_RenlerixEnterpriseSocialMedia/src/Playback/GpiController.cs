/*
 * Turns edges on a serial port's input pins into playback commands for the currently selected tab:
 * DSR starts playback, CTS stops it, and CD loads or reloads. Enable opens the port and subscribes
 * to PinChanged, and Disable closes it. Each pin keeps its own last-accepted timestamp, and an
 * edge that arrives within the configured bounce time of that timestamp is ignored. Nothing
 * happens unless the license is validated and a tab page is current. InitializeController replaces
 * Instance on every call.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.IO.Ports;
using Renlerix.Enterprise.SocialMedia.Licensing;
using Renlerix.Enterprise.SocialMedia.Workers;
using MivaTro.Enterprise.Logging;

namespace Renlerix.Enterprise.SocialMedia.Playback
{
    public class GpiController
    {
        private readonly ApplicationController _applicationController;

        [SuppressMessage( "Microsoft.Usage", "CA2213:DisposableFieldsShouldBeDisposed", MessageId = "_serialPort" )]
        private DateTime _lastCdTime;

        [SuppressMessage( "Microsoft.Usage", "CA2213:DisposableFieldsShouldBeDisposed", MessageId = "_serialPort" )]
        private DateTime _lastCtsTime;

        [SuppressMessage( "Microsoft.Usage", "CA2213:DisposableFieldsShouldBeDisposed", MessageId = "_serialPort" )]
        private DateTime _lastDsrTime;
        private SerialPort _serialPort;

        private GpiController( ApplicationController applicationController )
        {
            _applicationController = applicationController;
        }

        [SuppressMessage( "Microsoft.Usage", "CA2213:DisposableFieldsShouldBeDisposed", MessageId = "_serialPort" )]
        public static GpiController Instance { get; private set; }

        /// <summary>
        /// Set only after the port has opened without throwing, and Enable checks it to refuse a
        /// second open.
        /// </summary>
        public bool Enabled { get; private set; }

        public static void InitializeController( ApplicationController applicationController )
        {
            Instance = new GpiController( applicationController );
        }

        public void Enable( string port )
        {
            // A null or empty port name leaves the controller disabled without logging anything.
            if ( Enabled || string.IsNullOrEmpty( port ) )
                return;


            try
            {
                // DtrEnable and RtsEnable make the port assert the DTR and RTS output lines once
                // it is open.
                _serialPort = new SerialPort( port ) {DtrEnable = true, RtsEnable = true};
                _serialPort.PinChanged += SerialPortPinChanged;
                _serialPort.Open();
                Enabled = true;
                _applicationController.MainController.ToggleGpiIcon( Enabled, port );
            }
            catch ( Exception ex )
            {
                // If the failure comes after Open, the port is closed here. Enabled stays false
                // and the icon is not toggled.
                if ( _serialPort != null && _serialPort.IsOpen )
                {
                    _serialPort.Close();
                }

                LogManager.Log( GetType().Name, string.Format( "Failed to connect to GPI Serial on {0}", port ), ex );
            }
        }

        /// <summary>
        /// SerialPort raises PinChanged on a secondary thread, so this handler runs off the UI
        /// thread.
        /// </summary>
        private void SerialPortPinChanged( object sender, SerialPinChangedEventArgs e )
        {
            if ( !LicenseManager.Instance.Validated )
                return;

            // The bounce time is read on each event, so a changed option takes effect without
            // re-enabling the port.
            int bounceTime = _applicationController.MainController.GlobalOptions.Gpi.BounceTime;
            var page = _applicationController.MainController.GetCurrentTabPage();

            if ( page == null ) return;

            switch ( e.EventType )
            {
                case SerialPinChange.DsrChanged:
                    // Example: with a 50 ms bounce time, a DSR edge 30 ms after the last accepted
                    // one is logged and ignored. _lastDsrTime is not moved, so the window is
                    // always measured from the last accepted edge.
                    if ( ShouldBreak( _lastDsrTime, bounceTime ) )
                    {
                        LogManager.Log( GetType().Name, "Gpi controller triggered a play, but it bounced" );
                        return;
                    }
                    _lastDsrTime = DateTime.Now;
                    // Only the held state ("down") acts. The release edge is still timestamped for
                    // debouncing and logged, but it triggers nothing.
                    if ( _serialPort.DsrHolding )
                    {
                        LogManager.Log( GetType().Name, "Dsr down" );
                        if ( page.CanPlay() )
                        {
                            LogManager.Log( GetType().Name, "Gpi controller triggered a play successfully" );
                            page.Controller.StartPlayback();
                        }
                        else
                        {
                            LogManager.Log( GetType().Name, "Gpi controller triggered a play, but play is not available" );
                        }
                    }
                    else
                    {
                        LogManager.Log( GetType().Name, "Dsr up" );
                    }
                    break;
                case SerialPinChange.CtsChanged:
                    if ( ShouldBreak( _lastCtsTime, bounceTime ) )
                    {
                        LogManager.Log( GetType().Name, "Gpi controller triggered a stop, but it bounced" );
                        return;
                    }
                    _lastCtsTime = DateTime.Now;
                    if ( _serialPort.CtsHolding )
                    {
                        LogManager.Log( GetType().Name, "Cts down" );
                        if ( page.CanStop() )
                        {
                            LogManager.Log( GetType().Name, "Gpi controller triggered a stop successfully" );
                            page.Controller.StopPlayback( false );
                        }
                        else
                        {
                            LogManager.Log( GetType().Name, "Gpi controller triggered a stop, but stop is not available" );
                        }
                    }
                    else
                    {
                        LogManager.Log( GetType().Name, "Cts up" );
                    }
                    break;
                case SerialPinChange.CDChanged:
                    if ( ShouldBreak( _lastCdTime, bounceTime ) )
                    {
                        LogManager.Log( GetType().Name, "Gpi controller triggered a load, but it bounced" );
                        return;
                    }
                    _lastCdTime = DateTime.Now;
                    if ( _serialPort.CDHolding )
                    {
                        LogManager.Log( GetType().Name, "CD down" );
                        // A fresh load is tried before a reload, and if neither is allowed the
                        // edge is only logged.
                        if ( page.NeedsFreshLoad() )
                        {
                            LogManager.Log( GetType().Name, "Gpi controller triggered a load successfully" );
                            page.Controller.LoadPlayback();
                        }
                        else if ( page.CanReload() )
                        {
                            LogManager.Log( GetType().Name, "Gpi controller triggered a reload successfully" );
                            page.Controller.ReloadPlayback();
                        }
                        else
                        {
                            LogManager.Log( GetType().Name, "Gpi controller triggered a load/reload, but load/reload is not available" );
                        }
                    }
                    else
                    {
                        LogManager.Log( GetType().Name, "CD up" );
                    }
                    break;
            }
        }

        /// <summary>
        /// True when fewer than bounceTime milliseconds have passed since the given timestamp. With
        /// a bounce time of 0, no edge counts as a bounce unless the clock has moved backwards.
        /// </summary>
        private bool ShouldBreak( DateTime lastDsrTime, int bounceTime )
        {
            return DateTime.Now.Subtract( lastDsrTime ).TotalMilliseconds < bounceTime;
        }

        /// <summary>
        /// Expects Enable to have created the port. The icon is given the port from GlobalOptions,
        /// not the name that was passed to Enable.
        /// </summary>
        public void Disable()
        {
            _serialPort.Close();
            Enabled = false;

            _applicationController.MainController.ToggleGpiIcon(
                Enabled, _applicationController.MainController.GlobalOptions.Gpi.Port
            );
        }
    }
}
