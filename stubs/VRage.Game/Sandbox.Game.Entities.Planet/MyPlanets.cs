// Engine stand-in: the planets of the session (the planet entities).
using System.Collections.Generic;
using System.Linq;

namespace Sandbox.Game.Entities.Planet
{
    public partial class MyPlanets
    {
        public static List<MyPlanet> GetPlanets() => MyEntities.GetEntities().OfType<MyPlanet>().ToList();
    }
}
