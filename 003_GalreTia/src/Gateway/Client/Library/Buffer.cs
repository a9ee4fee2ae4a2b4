/*
 * Hands queued items to a delegate one run at a time, passing only the newest item of each run and
 * discarding the older ones. A lock-guarded busy flag lets one Enqueue caller run the delegate on
 * its own thread. After each run, a private event checks for items queued meanwhile and starts
 * another run. Example: if B and C arrive while A runs, the next run gets C only.
 */
using System;
using System.Collections.Generic;

namespace GalreTia.Gateway.Client.Library
{
	class Buffer<T> where T : ICloneable
	{
		Action<T> _del;
		object _bufferlock = new object();
		List<T> _buffereditems;
		bool _processing;
		public Buffer(Action<T> del)
		{
			_del = del;
			_buffereditems = new List<T>();
			ItemProcessed += new EventHandler(Buffer_ItemProcessed);
		}

		public void Enqueue(T item)
		{
			lock (_bufferlock)
			{
				_buffereditems.Add(item);
			}
			TryProcessWork();
		}

		private void ProcessWork(object o)
		{
		}

		private void TryProcessWork()
		{
			bool start;
			lock (_bufferlock)
			{
				// Only the caller that finds the flag false runs the delegate; the others leave
				// their item queued and return.
				start = !_processing;
				_processing = true;
			}
			if (start)
			{
				try
				{
					T item = default(T);
					lock (_bufferlock)
					{
						if (_buffereditems.Count > 0)
						{
							// Takes the last item added and clears the list, so every earlier item
							// is dropped unprocessed.
							item = _buffereditems[_buffereditems.Count - 1];
							_buffereditems.Clear();
						}
					}
					if (item != null)
					{
						_del(item);
					}
				}
				finally
				{
					lock (_bufferlock)
					{
						_processing = false;
					}
				}
				// Raised once the busy flag is cleared, so the run for an item queued meanwhile can start.
				OnItemProcessed();
			}
		}

		private event EventHandler ItemProcessed;
		protected void OnItemProcessed()
		{
			ItemProcessed(null, null);
		}

		private void Buffer_ItemProcessed(object sender, EventArgs e)
		{
			bool isthereitemtoprocess = false;
			lock (_bufferlock)
			{
				isthereitemtoprocess = _buffereditems.Count > 0;
			}
			if (isthereitemtoprocess)
			{
				TryProcessWork();
			}
		}
	}
}
