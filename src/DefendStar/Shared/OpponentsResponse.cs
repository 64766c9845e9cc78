/*
 * Pairs a player with that player's towers for MessagePack by property name; Towers starts as an
 * empty list and Player as null.
 */
using System.Collections.Generic;
using MessagePack;

namespace DefendStar.Shared
{
    [MessagePackObject(true)]
    public class OpponentsResponse
    {
        public Player Player { get; set; }
        public List<TowerEntity> Towers { get; set; }

        public OpponentsResponse()
        {
            Player = null;
            Towers = new List<TowerEntity>();
        }
    }
}
