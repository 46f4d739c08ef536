using UnityEngine;
using Nettention.Proud;
using System.Runtime.CompilerServices;

namespace Net
{
	/// <summary>
	/// Keeps one lazily created shared instance per concrete session type.
	/// </summary>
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
				mIns = default(TClass);
			}

			// The old instance is dropped without Disconnect or Dispose, so its NetClient and
			// update handler are left as they were.
			mIns = new TClass();
		}

		public static bool ExistInstance()
		{
			return mIns != null;
		}
	}
}
