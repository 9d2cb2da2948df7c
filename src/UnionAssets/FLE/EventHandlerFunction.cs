/*
 * Listener signature with no arguments, for events that carry no data.
 */
namespace UnionAssets.FLE
{
	public delegate void EventHandlerFunction();
}
