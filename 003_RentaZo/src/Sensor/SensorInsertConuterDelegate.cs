/*
 * Callback that receives an integer count from sensor inserts.
 */
namespace RentaZo.Sensor
{
	public delegate void SensorInsertConuterDelegate(int Counter);
}
