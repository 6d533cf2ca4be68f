/*
 * Runs a delegate on a BackgroundWorker and blocks the caller until it completes or the timeout in
 * milliseconds passes. The default 0 returns at once, and the delegate's bool result is discarded.
 */
using System.ComponentModel;
using System.Threading;

namespace ZenroTo.Core.Multithreading {
	public static class AsyncExecute {
		public delegate bool Work();

		public static void ExecuteAsync(Work task, int timeout = 0) {

			var manualEvent = new ManualResetEvent(false);
			var worker = new BackgroundWorker();
			worker.DoWork +=
				(sender, args) => {
					task();
				};
			worker.RunWorkerCompleted += (sender, args) => {
											manualEvent.Set();
										};
			worker.RunWorkerAsync();
			manualEvent.WaitOne(timeout);
		}
	}
}
