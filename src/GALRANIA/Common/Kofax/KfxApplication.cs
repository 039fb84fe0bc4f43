/*
 * Defines four internal application kinds, numbered zero to three.
 */
namespace GALRANIA.Common.Kofax
{
	enum KfxApplication
	{
		Capture = 0,
		OldCapture = 1,
		Express = 2,
		TotalAgility = 3
	}
}
