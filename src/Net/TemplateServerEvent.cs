/*
 * Base for server event classes, with one lazily created shared instance per concrete class. The
 * constructor creates a stub and proxy of the given types, and Stub and Proxy cast them back so
 * subclasses can bind handlers and send calls. ResetInstance only swaps the static reference;
 * nothing here attaches the new pair to a session.
 */
using UnityEngine;
using Nettention.Proud;
using System.Security.Cryptography;
using System.Runtime.CompilerServices;

namespace Net
{
	public class TemplateServerEvent<TClass, TRmiStub, TRmiProxy> : ServerEvent
		where TClass : new()
		where TRmiStub : RmiStub, new()
		where TRmiProxy : RmiProxy, new()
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

			mIns = new TClass();
		}

		public TemplateServerEvent() : base()
		{
			RmiStub = new TRmiStub();
			RmiProxy = new TRmiProxy();
		}

		public TRmiStub Stub { get { return (TRmiStub)RmiStub; } }

		public TRmiProxy Proxy { get { return (TRmiProxy)RmiProxy; } }
	}
}
