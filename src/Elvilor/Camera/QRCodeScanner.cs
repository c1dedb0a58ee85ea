/*
 * Scans camera frames for QR codes at a fixed interval. Update waits until no scan is running and
 * the interval has passed, then sets the busy flag and starts one of three paths chosen by
 * process_mode. Each path reads the grayscale Vuforia camera image, copies each byte into a gray
 * Color32 in the shared buffer m_PixelGrp, and decodes that buffer with the ZXing BarcodeReader.
 * The async and thread-pool paths convert and decode on pool threads, poll for completion from a
 * coroutine, and pass the text back through m_strDecodedContent, so the registered callback still
 * runs on the main thread. When a path finishes, it clears the busy flag and resets the timer.
 */
using System.Collections;
using System.Collections.Generic;
using ZXing;
using ZXing.QrCode;
using UnityEngine;
using Elvilor.Engine;
using XLua;
namespace Elvilor.Camera
{

   public class QRCodeScanner :	MonoBehaviour
	{

		/// <summary>
		/// Chosen in Update for each scan; the field default is THREAD_POOL, so the other paths run
		/// only when the property is set.
		/// </summary>
		public enum PROCESS_MODE
		{
			COROUTINE = 0,
			ASYNC_OP = 1,
			THREAD_POOL = 2
		}

		public PROCESS_MODE		process_mode {
			get{ return m_eProcessMode; }
			set{ m_eProcessMode = value; }
		}

		/// <summary>
		/// Write-only. It is the number of seconds between the end of one scan and the start of the
		/// next, because the timer only runs while no scan is busy and is reset to zero when a scan
		/// finishes.
		/// </summary>
		public float			interval {
			set{ m_fScanningInterval = value; }
		}

		
		private PROCESS_MODE		m_eProcessMode = PROCESS_MODE.THREAD_POOL; 
		/// <summary>
		/// Created in Start. It is used on the main thread by DecodeQR and on a pool thread by
		/// DecodeQRWorker.
		/// </summary>
		private BarcodeReader		m_barcodeReader;
		/// <summary>
		/// Allocated on the first scan, and again when a frame needs another size (the other
		/// camera, another resolution). The thread-pool path sizes it to the central band only.
		/// </summary>
		private Color32[]			m_PixelGrp;		
		private float				m_fScanningInterval = 1.0f;				
		private float				m_fScanningIntervalTimer = 0.0f;		
		/// <summary>
		/// Set in Update before a path starts. Every path clears it when it finishes or finds no
		/// camera image. While it is set, Update returns at once, so scans never overlap and never
		/// share m_PixelGrp at the same time.
		/// </summary>
		private bool				m_bIsBusy = false;		
		/// <summary>
		/// This holds a single callback, not a list. AddListener replaces any earlier one.
		/// </summary>
		private SCameraBarcodeScannedCallback m_evtQRCodeRecognized = null;		

		// Support for MultiThread

		private class SYNC_COUNTER_LOCK
		{
			public int	m_iSyncCounter = 0;				
			public int	m_iSyncExpectCount= 0;			
		}

		
		/// <summary>
		/// Reset to null when an async or thread-pool scan starts, written from a pool thread by
		/// DecodeQRWorker, and read by the coroutine only after the decode task reports completion.
		/// </summary>
		private string				m_strDecodedContent = null;
		private SYNC_COUNTER_LOCK	m_SyncLock = new SYNC_COUNTER_LOCK();		

		/// <summary>
		/// These are static because the static WorkThreadPixelConversion has no instance. They are
		/// set in ScanQRcode_MultiThread before any work item is queued.
		/// </summary>
		private static int	m_width;
		private static int	m_height;

		/// <summary>
		/// These are fractions of the frame. Points 1 and 2 bound the rows that are kept, and
		/// points 3 and 4 bound the columns that are copied. For a 1280x720 frame: rows 144 to 576,
		/// and columns after 422 up to before 844.
		/// </summary>
		private static float m_showPoint1=0.2f;
		private static float m_showPoint2=0.8f;
		private static float m_showPoint3=0.33f;
		private static float m_showPoint4=0.66f;

		private SYNC_COUNTER_LOCK sync_lock {
			get{ return m_SyncLock; }
			set{ m_SyncLock = value; }
		}

		public void 	AddListener_QRCodeRecognized( SCameraBarcodeScannedCallback callback )
		{
			m_evtQRCodeRecognized = callback;
		}

		/// <summary>
		/// The argument is not compared; any registered callback is cleared.
		/// </summary>
		public void 	RemoveListener_QRCodeRecognized( SCameraBarcodeScannedCallback callback )
		{
			if ( m_evtQRCodeRecognized != null )
			{
				m_evtQRCodeRecognized = null;
			}
		}

		void 			Start()
		{
			// Start runs only when the component is first enabled, so the reader and the grayscale
			// frame format exist only after scanning has been switched on.
			m_barcodeReader = new BarcodeReader();

			// 为了解析更加灵敏, 将要给摄像机设定图像格式为 GRAYSCALE, 其它参数自由定制 
			Vuforia.CameraDevice.Instance.SetFrameFormat( Vuforia.Image.PIXEL_FORMAT.GRAYSCALE, true );

			// 限制线程池中的并发线程为 3 个 
			int iMaxWorkerThreads = 0;
			int iMaxCompleteThreads = 0;
			System.Threading.ThreadPool.GetMaxThreads (out iMaxWorkerThreads, out iMaxCompleteThreads);
			// The limit applies to the whole process thread pool, which also runs the Task.Run
			// work of the async path.
			System.Threading.ThreadPool.SetMaxThreads (3, iMaxCompleteThreads);
		}

		void 			Update()
		{
			if ( m_bIsBusy ) { return ; }

			
			// Example: with an interval of 1.0 at 60 fps, about 60 idle frames pass after a
			// finished scan before the next one starts.
			if ( m_fScanningIntervalTimer < m_fScanningInterval )
			{
				m_fScanningIntervalTimer += Time.deltaTime;
				return ;
			}

			// 工作中
			m_bIsBusy = true;
			switch( process_mode )
			{
			case PROCESS_MODE.COROUTINE:
				ElviLorThread.Start( ScanQRcode_Coroutine() );
				break;
			case PROCESS_MODE.ASYNC_OP:
				ScanQRcode_AsyncOp();
				break;
			case PROCESS_MODE.THREAD_POOL:
				ScanQRcode_MultiThread();
				break;
			default:
				break;
			}
		}

		/// <summary>
		/// Packs 3 bytes per pixel into opaque Color32 values. It returns without writing when the
		/// length is not a multiple of 3. The buffer is allocated only when it is null.
		/// </summary>
		private void 	GetColorArray_RGB24( byte[] abyte )
		{
			// RGB 3 byte per pixel
			if ( abyte.Length % 3 != 0 ) { return ; }

			// allocate buffer
			if ( m_PixelGrp == null )
			{
				m_PixelGrp = new Color32[ abyte.Length / 3 ];
			}

			// populate array
			int	Len;
			int iPixelNo;
			for( Len = (abyte.Length / 3), iPixelNo = 0; iPixelNo < Len; iPixelNo++ )
			{
				m_PixelGrp[ iPixelNo ] = new Color32( abyte[ iPixelNo * 3 ], abyte[ iPixelNo * 3 + 1 ], abyte[ iPixelNo * 3 + 2 ], 255 );
			}
		}

		/// <summary>
		/// Lets the static DecodeQRWorker store its result on the instance it was given.
		/// </summary>
		public string			decoded_content {
			set{ m_strDecodedContent = value; }
		}

		
		/// <summary>
		/// The byte and colour arrays are passed by ref, so each range writes into the same buffer.
		/// </summary>
		private delegate void	WORK_THREAD_FUNC( ref byte[] abySrc, ref Color32[] aclrDst, int iStartIndex, int iEndIndex );

		//! @Method	: 使用异步方式扫描 QRCode 
		private void 			ScanQRcode_AsyncOp()
		{
			// 解码失败，返回空
			m_strDecodedContent = null;

			// 把数组分割计算
			WORK_THREAD_FUNC work_gro_func = SeperatedAssignment;

			// 获得 Vuforia::Image
			Vuforia.Image    cameraFeed = Vuforia.CameraDevice.Instance.GetCameraImage(Vuforia.Image.PIXEL_FORMAT.GRAYSCALE);			
			if ( cameraFeed != null )
			{
				// 内存分配
				if ( m_PixelGrp == null || m_PixelGrp.Length != cameraFeed.Pixels.Length )
				{
					m_PixelGrp = new Color32[ cameraFeed.Pixels.Length ];
				}

				// 对设备扫描，不同终端，扫描条码 publish 到不同处理程序 
				string deviceid = SystemInfo.deviceUniqueIdentifier;
				
				// 这个数值需要调试，以保证效率最高 
				int		iMaxElementCount = 100000;

				// 工作量要均摊到多个线程池中的线程，保证工作量能分成多少组，例如 1000x1000 按每组 100,000 像素计算，应该有 10 组
				int		iGroupCount = cameraFeed.Pixels.Length / iMaxElementCount + (cameraFeed.Pixels.Length % iMaxElementCount > 0 ? 1 : 0);

				// 注意工作量要分割成多少个异步组，另外把每一组的结果保存在下面的异步数组中
				System.IAsyncResult[] aAsyncResults = new System.IAsyncResult[iGroupCount];

				// 构造每组工作量
				int					i, iStart, iEnd;
				var abySrc = cameraFeed.Pixels;
				for ( i=0; i < iGroupCount; ++i )
				{
					iStart = iMaxElementCount * i;
					iEnd = (i < iGroupCount - 1) ? iStart + iMaxElementCount: cameraFeed.Pixels.Length;
					// A pool task does the work asynchronously. The results are polled through
					// IsCompleted.
					int iTaskStart = iStart, iTaskEnd = iEnd;
					// The ranges do not overlap, so the concurrent tasks write to separate slots
					// of m_PixelGrp.
					aAsyncResults[i] = System.Threading.Tasks.Task.Run( () => work_gro_func( ref abySrc, ref m_PixelGrp, iTaskStart, iTaskEnd ) );
				}

				ElviLorThread.Start( AsyncWaitForResult( aAsyncResults, cameraFeed.Width, cameraFeed.Height, deviceid ) );
			}
			else
			{
				m_bIsBusy = false;
				m_fScanningIntervalTimer = 0.0f;
			}
		}

		/// <summary>
		/// Decodes on the calling thread and invokes the callback immediately with the device
		/// identifier. Only the coroutine path uses it.
		/// </summary>
		private void 			DecodeQR( Color32[] aPixels, int iWidth, int iHeight )
		{
			if ( aPixels == null ) { return ; }

			Result result = m_barcodeReader.Decode( aPixels, iWidth, iHeight );
			if (result != null && !string.IsNullOrEmpty(result.Text))
			{
				if ( m_evtQRCodeRecognized != null ) { m_evtQRCodeRecognized( result.Text, SystemInfo.deviceUniqueIdentifier ); }
			}
			else
			{
				Debug.Log("二维码没识别出来.");
			}
		}
		//! @Entry	: 
		//!			 	ScanQRcode_AsyncOp
		//! @Method	:	
		//!				把数组分割成 N 块，使用 N 个线程分别在各自的范围内赋值
		//!				也就是把将要赋值的数组固定写死在范围内。
		private static void 	SeperatedAssignment( ref byte[] abySrc, ref Color32[] aclrDst, int iStartIndex, int iEndIndex )
		{
			// The value is reused across iterations; only r, g and b change, so alpha stays 255.
			Color32 clrTmp = new Color32( 0, 0, 0, 255 );
			for ( int i=iStartIndex; i < iEndIndex; ++i )
			{
				clrTmp.r = clrTmp.g = clrTmp.b = abySrc[i];
				aclrDst[i] = clrTmp;
			}
		}
		private delegate void	WORK_THREAD_DECODE_FUNC( BarcodeReader barcodeReader, Color32[] aPixels, int iWidth, int iHeight, QRCodeScanner self );

		//! @Entry	: 
		//!			 	ScanQRcode_AsyncOp
		//! @Method	:	
		//!				使用一个线程来收集各个并发线程的状态
		//!				所以要知道何时工作结束，需要使用 System.IAsyncResult 数组来监控各个线程的完成情况。 
		private IEnumerator 	AsyncWaitForResult( System.IAsyncResult[] aAsyncResults, int iWidth, int iHeight, string strDeviceID )
		{
			// 检查所有协程是否结束
			while( true )
			{
				// Polled once per frame until every conversion task reports IsCompleted.
				bool bCompleted = true;
				foreach( System.IAsyncResult async_result in aAsyncResults )
				{
					if ( !async_result.IsCompleted )
					{
						bCompleted = false;
						break;
					}
				}

				// 等一下再检查
				if ( !bCompleted ) { yield return new WaitForEndOfFrame(); }
				else { break; }
			}

			// 当解码过程没完成就等待，如果一直等待，就直接放弃 
			System.IAsyncResult ar = DecodeQR_MultiThread( m_PixelGrp, iWidth, iHeight );
			while( !ar.IsCompleted )
			{
				yield return new WaitForEndOfFrame();
			}

			// 工作结束
			m_bIsBusy = false;
			m_fScanningIntervalTimer = 0.0f;

			// 是否真的内容妥了
			if ( !string.IsNullOrEmpty( m_strDecodedContent ) )
			{
				// 触发事件
				if ( m_evtQRCodeRecognized != null ) { m_evtQRCodeRecognized( m_strDecodedContent, strDeviceID ); }
			}
		}

		/// <summary>
		/// Returns the Task as an IAsyncResult, or null when there are no pixels.
		/// </summary>
		private System.IAsyncResult	DecodeQR_MultiThread( Color32[] aPixels, int iWidth, int iHeight )
		{
			if ( aPixels == null ) { return null; }

			// 已经完成, 再解码
			WORK_THREAD_DECODE_FUNC work_dah_func = DecodeQRWorker;
			return System.Threading.Tasks.Task.Run( () => work_dah_func( m_barcodeReader, aPixels, iWidth, iHeight, this ) );
		}

		/// <summary>
		/// Runs on a pool thread. It does not call the callback itself but stores the text, and the
		/// waiting coroutine fires the callback on the main thread.
		/// </summary>
		private static void	DecodeQRWorker( BarcodeReader barcodeReader, Color32[] aPixels, int iWidth, int iHeight, QRCodeScanner self )
		{
			Result result = barcodeReader.Decode( aPixels, iWidth, iHeight );
			if (result != null && !string.IsNullOrEmpty(result.Text))
			{
				self.decoded_content = result.Text;
			}
			else
			{
				Debug.Log("二维码没识别出来.");
			}
		}

		//! @Entry	: 
		//!			 	Update
		//! @Method	:	
		//!				把数组分割成 N 块，只有主线程的 Coroutine 执行赋值
		//!				每 10w 次赋值为一份，主线程每帧完成一份的赋值
		private IEnumerator 	ScanQRcode_Coroutine()
		{
			Vuforia.Image cameraFeed = Vuforia.CameraDevice.Instance.GetCameraImage(Vuforia.Image.PIXEL_FORMAT.GRAYSCALE);
			if ( cameraFeed != null )
			{
				// 内存分配
				if ( m_PixelGrp == null || m_PixelGrp.Length != cameraFeed.Pixels.Length )
				{
					m_PixelGrp = new Color32[ cameraFeed.Pixels.Length ];
				}

				// 把图像数据转换 [0,255] 为 RGB 机灰度，拷贝到 m_PixelGrp	
				int iInnerLoopCount = 100000;		// 内循环次数
				// This rounds up the same way as the async path. A 921600-pixel frame takes 10
				// frames to convert, one chunk per frame.
				int iOuterLoopCount = cameraFeed.Pixels.Length / iInnerLoopCount + (cameraFeed.Pixels.Length % iInnerLoopCount > 0 ? 1 : 0);

				Color32 clrTmp = new Color32(0,0,0,255);
				for ( int i=0; i < iOuterLoopCount; ++i )
				{
					int iStart = iInnerLoopCount*i;
					int iEnd = (i < iOuterLoopCount - 1) ? iStart + iInnerLoopCount : cameraFeed.Pixels.Length;
					for ( int j = iStart; j < iEnd; ++j )
					{
						byte	byPixel = cameraFeed.Pixels[j];
						clrTmp.r = clrTmp.g = clrTmp.b = (byte)byPixel;
						m_PixelGrp[j] = clrTmp;
					}
					Debug.Log("Coroutine Start:" + iStart.ToString() + " End:" + iEnd.ToString());
					yield return new WaitForEndOfFrame();
				}

				// 开始解码
				DecodeQR( m_PixelGrp, cameraFeed.Width, cameraFeed.Height );
			}
			// Waits one more frame before clearing the busy flag, including when no camera image
			// was returned.
			yield return new WaitForEndOfFrame();

			// 工作完成
			m_bIsBusy = false;
			m_fScanningIntervalTimer = 0.0f;
		}

		//! @Entry	: 
		//!			 	Update
		//! @Method	:	
		//!				分割工作本身
		//!					子组: ThreadPool 对像素转换
		//!					主线: Coroutine 分割到每一物理帧，统一管理工作，并控制所有工作完成
		//! @Warning	: 
		//! 子组执行的过程中不允许异常，否则在线模式会得不到结果

		void 					ScanQRcode_MultiThread()
		{
			// 解码失败，返回空
			m_strDecodedContent = null;

			// 把数组分割计算
			WORK_THREAD_FUNC work_gro_func = SeperatedAssignment;
			
			// 获得预期的图像数据

			Vuforia.Image    cameraFeed = Vuforia.CameraDevice.Instance.GetCameraImage(Vuforia.Image.PIXEL_FORMAT.GRAYSCALE);
			if ( cameraFeed == null )
			{
				m_bIsBusy = false;
				m_fScanningIntervalTimer = 0.0f;
				return;
			}
			m_width=cameraFeed.Width;
			m_height=cameraFeed.Height;
			// Only rows from minY up to maxY are kept, so the buffer below holds (maxY - minY)
			// rows of full width.
			int minY=(int)(m_height * m_showPoint1);
			int maxY=(int)(m_height * m_showPoint2);
			if ( cameraFeed != null )
			{
				// 内存分配,注意，只需要取屏幕中间一段，空出来的地方不填数据
				if ( m_PixelGrp == null || m_PixelGrp.Length != (maxY-minY)*cameraFeed.Width )
				{
					m_PixelGrp = new Color32[ (maxY-minY)*cameraFeed.Width]; //+高,*宽
				}

				// 对设备扫描，不同终端，扫描条码 publish 到不同处理程序 
				string	deviceid = SystemInfo.deviceUniqueIdentifier;

				// 这个数值需要调试，以保证效率最高 
				int		iMaxElementCount = 1000000000;

				// 工作量要均摊到多个线程池中的线程，保证工作量能分成多少组，例如 1000x1000 按每组 100,000 像素计算，应该有 10 组
				int		iGroupCount = cameraFeed.Pixels.Length / iMaxElementCount + (cameraFeed.Pixels.Length % iMaxElementCount > 0 ? 1 : 0);

				// 重置多线程同步信息
				sync_lock.m_iSyncCounter = 0;
				sync_lock.m_iSyncExpectCount = iGroupCount;
				

				// 组线程都需要的参数
				byte[]			abySrc = cameraFeed.Pixels;
				// THREAD_PARAM is a struct, so each QueueUserWorkItem call boxes its own copy with
				// the current start and end. The arrays and m_self are shared references.
				THREAD_PARAM	param;
				param.m_abySrc = cameraFeed.Pixels;
				param.m_aclrDst = m_PixelGrp;
				param.m_self = this;
				param.m_iEndIndex = 0;
				param.m_iStartIndex = 0;

				// 构造每组工作量
				int i, iStart, iEnd;
				for ( i=0; i < iGroupCount; ++i )
				{
					iStart = iMaxElementCount * i;
					iEnd = (i < iGroupCount - 1) ? iStart + iMaxElementCount: cameraFeed.Pixels.Length;

					param.m_iEndIndex = iEnd;
					param.m_iStartIndex = iStart;
					System.Threading.ThreadPool.QueueUserWorkItem( new System.Threading.WaitCallback(WorkThreadPixelConversion), param );
				}

				// 主线程的参数构造
				ElviLorThread.Start( ThreadSync( param, cameraFeed.Width, maxY-minY, deviceid ) );
			}
		}


		/// <summary>
		/// Clamps the index range to the band [minY*width, maxY*width) and writes sequentially from
		/// destination index 0, so destination row r is source row minY + r. Columns at or outside
		/// minX and maxX become transparent black, and the others are copied as gray. Example at
		/// width 1280: columns 423 to 843 are copied.
		/// </summary>
		private static void WorkThreadPixelConversion( object state )
		{
			THREAD_PARAM param = (THREAD_PARAM)state;
			Color32		clrPixel = new Color32( 0, 0, 0, 255 );
			Color32		unworkColor = new Color32( 0, 0, 0, 0 );

			int minY=(int)(m_height * m_showPoint1);
			int maxY=(int)(m_height * m_showPoint2);
			Debug.LogError(" s:"+minY +" e:"+maxY);
			minY *= m_width;
			maxY *= m_width;

			if(param.m_iEndIndex>maxY)
			{
				param.m_iEndIndex = maxY;
			}

			if(param.m_iStartIndex>maxY)
			{
				param.m_iStartIndex = maxY;
			}

			if(param.m_iEndIndex<minY)
			{
				param.m_iEndIndex = minY;
			}

			if(param.m_iStartIndex < minY)
			{
				param.m_iStartIndex = minY;
			}

			int whileCount=0;
			
			// 中间区域
			int minX , maxX ;
			minX = (int)(m_width * m_showPoint3);
			maxX = (int)(m_width * m_showPoint4);

			for ( int i=param.m_iStartIndex; i < param.m_iEndIndex; ++i )
			{
				
				//这里的i要取模
				int areaI= (i % m_width);
				
				if(areaI<=minX ||  areaI>=maxX)
				{
					param.m_aclrDst[whileCount] = unworkColor;
					
				}else{

					clrPixel.r = clrPixel.g = clrPixel.b = param.m_abySrc[i];
					param.m_aclrDst[whileCount] = clrPixel;
				}

				whileCount++;
			}

			// 自增，表示线程组中有多少线程已经完成工作了
			System.Threading.Interlocked.Increment( ref param.m_self.m_SyncLock.m_iSyncCounter );
		}		
		/// <summary>
		/// Carries one work item's source, destination, index range and owning scanner through the
		/// object parameter of QueueUserWorkItem.
		/// </summary>
		private struct THREAD_PARAM
		{
			public byte[]		m_abySrc;
			public Color32[]	m_aclrDst;
			public int			m_iStartIndex;
			public int			m_iEndIndex;
			public QRCodeScanner	m_self;
		}

		//! @Description	根据线程的同步状态进行二维码的解码和事件广播
		private IEnumerator 	ThreadSync( THREAD_PARAM param, int iWidth, int iHeight, string strDeviceID )
		{
			// 当线程没执行完就等待，如果一直等待，就直接放弃 
			while( param.m_self.m_SyncLock.m_iSyncCounter < param.m_self.m_SyncLock.m_iSyncExpectCount )
			{
				yield return new WaitForEndOfFrame();
			}

			// 当解码过程没完成就等待，如果一直等待，就直接放弃 
			System.IAsyncResult ar = DecodeQR_MultiThread( m_PixelGrp, iWidth, iHeight );
			while( !ar.IsCompleted )
			{
				yield return new WaitForEndOfFrame();
			}

			// 工作结束
			m_bIsBusy = false;
			m_fScanningIntervalTimer = 0.0f;

			// 是否真的内容妥了
			if ( !string.IsNullOrEmpty( m_strDecodedContent ) && m_evtQRCodeRecognized != null )
			{
				// 触发事件
				m_evtQRCodeRecognized( m_strDecodedContent, strDeviceID );				
			}
		}
	}
}
