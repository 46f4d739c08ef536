/*
 * Gives each session subclass one lazily created shared instance, held per closed generic type.
 * Ins creates it on first use, and ExistInstance checks without creating. ResetInstance
 * disconnects and disposes any current instance, then creates a fresh one.
 */
using UnityEngine;
using Nettention.Proud;
using System.Runtime.CompilerServices;

namespace Net
{
	public class ServerSessionTemplate<TClass> : ServerSession
		where TClass : ServerSessionTemplate<TClass>, new()
	{
		private static TClass mIns = default(TClass);
		public static TClass Ins { get { return SharedInstance(); } }

		public static TClass SharedInstance()
		{
			if (mIns == null)
			{
				mIns = new TClass();
			}

			return mIns;
		}

		public static void ResetInstance()
		{
			if (mIns != null)
			{
				// The old instance's link and update handler go before it is dropped.
				mIns.Disconnect();
				mIns.Dispose();
				mIns = default(TClass);
			}

			mIns = new TClass();
		}

		public static bool ExistInstance()
		{
			return mIns != null;
		}
	}
}
