/*
 * Accepts TCP connections on GLOBAL_VALUE.nPacDbPort and hands each one to a new
 * FileTransferWorker, whose Receive method runs on its own STA thread. Up to 64 client sockets and
 * their threads are tracked in two parallel arrays indexed by slot. ServerStart blocks in its
 * accept loop, so it must run on its own thread. ServerStop shuts down the connected clients and
 * closes the listener, which makes the pending Accept throw and ends that loop through the empty
 * catch.
 */
using System;
using System.Threading;
using System.Net;
using System.Net.Sockets;

namespace GraphicControls.Controls.PELBETRO_Specific.PAC_Database_Download
{
	public class FileTransferServer
	{
		private PACDownloadDB wnd;
		private Socket server;
		public Socket[] clients;
		private Thread[] th;
		private string client_ip;
		public FileTransferWorker ftw;
		public bool bContinue = true;

		public FileTransferServer( PACDownloadDB wnd )
		{
			// A null window is replaced by an empty PACDownloadDB, so workers always receive a
			// non-null window.
			if( wnd != null )
				this.wnd = wnd;
			else
				this.wnd = new PACDownloadDB( "", PAC_TYPE.NONE );
			clients = new Socket[ 64 ];
			th = new Thread[ 64 ];
		}


		public void ServerStart()
		{
			try
			{
				// Set port
				IPEndPoint ep = new IPEndPoint( IPAddress.Any, GLOBAL_VALUE.nPacDbPort );
				// Create socket
				server = new Socket( AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp );

				// Bind
				server.Bind( ep );

				// Listen
				server.Listen( 64 );

				bContinue = true;

				while( bContinue )
				{
					int connIdx = 0;

					// Check an empty connection thread
					for( int i = 0; i < 64; i++ )
					{
						// The scan keeps the last match, so the highest-numbered null or
						// disconnected slot is the one reused.
						if( clients[ i ] == null || clients[ i ].Connected == false )		// Check client alive
							connIdx = i;
					}

					// Accept
					clients[ connIdx ] = server.Accept();

					// Extract client ip
					IPEndPoint ipep = ( IPEndPoint )clients[ connIdx ].RemoteEndPoint;
					client_ip = ipep.Address.ToString();

					// Running working thread
					ftw = new FileTransferWorker( wnd, clients[ connIdx ] );
					// ftw is overwritten on each accept and only refers to the newest worker.
					th[ connIdx ] = new Thread( new ThreadStart( ftw.Receive ) );
					th[ connIdx ].SetApartmentState( ApartmentState.STA );
					th[ connIdx ].Start();
				}
			}
			catch( Exception )
			{

			}
		}

		public void ServerStop()
		{
			try
			{
				for( int i = 0; i < 64; i++ )
				{
					if( clients[ i ] != null )		// Check client alive
					{
						if( clients[ i ].Connected == true )
						{
							clients[ i ].Shutdown( SocketShutdown.Both );
							clients[ i ].Close();
							clients[ i ] = null;
							if( th[ i ].IsAlive )
							{
								th[ i ].Abort();
							}
						}
					}
				}

				server.Close();
			}
			catch( Exception )
			{

			}

		}
	}
}
