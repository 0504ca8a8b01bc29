/*
 * Latitude and longitude held as decimals rather than doubles.
 */
namespace obsario.Model.Models;

public class GpsCoordinatesModel
{
    public decimal Latitude { get; set; } 
    public decimal Longitude { get; set; }
}
