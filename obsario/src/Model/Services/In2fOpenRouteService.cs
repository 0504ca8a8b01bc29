/*
 * Turns an address into GPS coordinates, whose output feeds the asynchronous decimal distance
 * lookup between two points.
 */
using System.Threading.Tasks;
using obsario.Model.Models;

namespace obsario.Model.Services;

public interface In2fOpenRouteService
{
    Task<GpsCoordinatesModel> GetCoordinateFromAddress(AddressModel address);

    Task<decimal> GetDistanceBetweenCoordonates(GpsCoordinatesModel from, GpsCoordinatesModel to);
}
