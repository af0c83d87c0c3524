/*
 * Declares an empty public class in the CydeRex namespace.
 */
namespace RaltaLia.Instruments.CydeRex
{
	public class NAMESPACE
	{
	}
}
