/// <summary>
/// Kind of collider saved with a batch object.
/// </summary>
public enum KBatchColliderType
{
	Box = 0,
}
