/*
 * Describes one club as the row type the grid shows, and supplies six sample clubs. When a list of
 * these clubs becomes a RadGridView's items source, each public property below turns into one
 * column with its own filter.
 */
using System;
using System.Collections.Generic;

namespace Ticket226810_CustomFilterRow
{
    public class Club
    {
        public String Name { get; set; }
        public DateTime Established { get; set; }
        public int StadiumCapacity { get; set; }
        public Boolean IsChampion { get; set; }
        public Position CaptainPosition { get; set; }

        /// <summary>
        /// Builds a new list on each call, so changing one returned list doesn't touch another
        /// call's list. Only Liverpool has IsChampion set, and the stadium capacities run from
        /// 29589 to 74310.
        /// </summary>
        public static List<Club> GetClubs()
        {
            return new List<Club>
            {
                new Club { Name = "Liverpool", Established = new DateTime(1892, 6, 3), StadiumCapacity = 61276, IsChampion = true, CaptainPosition = Position.DF },
                new Club { Name = "Manchester Utd.", Established = new DateTime(1878, 3, 5), StadiumCapacity = 74310, IsChampion = false, CaptainPosition = Position.MF },
                new Club { Name = "Chelsea", Established = new DateTime(1905, 3, 10), StadiumCapacity = 40343, IsChampion = false, CaptainPosition = Position.DF },
                new Club { Name = "Arsenal", Established = new DateTime(1886, 12, 1), StadiumCapacity = 60704, IsChampion = false, CaptainPosition = Position.MF },
                new Club { Name = "Newcastle United", Established = new DateTime(1892, 12, 9), StadiumCapacity = 52305, IsChampion = false, CaptainPosition = Position.GK },
                new Club { Name = "Fulham", Established = new DateTime(1879, 8, 16), StadiumCapacity = 29589, IsChampion = false, CaptainPosition = Position.FW },
            };
        }
    }
}
