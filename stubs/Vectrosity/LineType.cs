// Stands in for Vectrosity's LineType. Not the real library.
namespace Vectrosity
{
	public enum LineType
	{
		Continuous
	}
}
