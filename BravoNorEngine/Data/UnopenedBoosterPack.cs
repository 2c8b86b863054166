/*
 * Holds a pack type id and a list of contents, empty when made.
 */
using System.Collections.Generic;

namespace BravoNor.Engine.Data
{
    public class UnopenedBoosterPack
    {
        public string PackTypeId;
        public List<BoosterPackContents> Contents = new List<BoosterPackContents>();
    }
}
