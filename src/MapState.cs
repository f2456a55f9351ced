/*
 * Holds a list of map locations. The nested builder collects locations in the order they are
 * added. Finish wraps the builder's own list rather than a copy, so later AddLocation calls on the
 * same builder still change the finished state.
 */
using System.Collections.Generic;

public class MapState {
    private List<Location> _locations;

    public MapState(List<Location> locations)
    {
        _locations = locations;
    }

    public List<Location> Locations => _locations;

    public class MapStateBuilder {
        private List<Location> _locations;

        public MapStateBuilder()
        {
            _locations = new List<Location>();
        }

        public MapStateBuilder AddLocation(Location location)
        {
            _locations.Add(location);
            return this;
        }

        public MapState Finish()
        {
            return new MapState(_locations);
        }
    }
}
