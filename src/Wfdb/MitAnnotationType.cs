/*
 * Annotation type enum holding one member, NOTE, fixed at 22.
 */
namespace Zentevik.LanmeBex.DataSDK.Wfdb
{
	internal enum MitAnnotationType : int
	{
		NOTE = 22
	}
}
