namespace VoxelBusters.NativePlugins
{
	/// <summary>
	/// In-App purchase product transaction type.
	/// </summary>
	public enum eBillingTransactionState
	{
		/// <summary>
		/// Successfully purchased a product.
		/// </summary>
		PURCHASED,

		/// <summary>
		/// Failed to purchas a product.
		/// </summary>
		FAILED,

		/// <summary>
		/// Successfully restored a product.
		/// </summary>
		RESTORED,

		/// <summary>
		/// Product refunded.
		/// </summary>
		REFUNDED,
	}

	/// <summary>
	/// Receipt verification state.
	/// </summary>
	public enum eBillingTransactionVerificationState
	{
		/// <summary>
		/// NOT_CHECKED is 0, the state before the receipt has been checked.
		/// </summary>
		NOT_CHECKED,
		SUCCESS,
		FAILED
	}
}
