using System;
using System.Collections;

namespace VoxelBusters.DesignPatterns
{
	//------------------------------------------------------
	/// <summary>
	/// Observer interface
	/// </summary>
	//------------------------------------------------------
	public interface IObserver
	{
		//------------------------------------------------------
		/// <summary>
		/// Raises the property change event.
		/// </summary>
		/// <param name="_key">Key.</param>
		/// <param name="_data">Data object.</param>
		//------------------------------------------------------
		void 		OnPropertyChange (string _key, ArrayList _data);
	}
}
