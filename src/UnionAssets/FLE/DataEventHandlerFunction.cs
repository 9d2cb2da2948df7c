/*
 * Listener signature that receives the dispatched CEvent.
 */
namespace UnionAssets.FLE
{
	public delegate void DataEventHandlerFunction(CEvent e);
}
