/*
 * Holds one constant GUID-formatted string exposed as the restore event name.
 */
namespace ValleRel.Constants
{
	public class EventNames
	{
		public const string RestoreEvent = "{7654AEE8-C102-4f88-88D7-F936E08D408C}";
	}
}
