/*
 * Declares a callback type that receives one integration arguments object.
 */
using Battlehub.Utils;

namespace Battlehub.Integration
{
    public delegate void IntegrationHandler(IntegrationArgs args);
}
