/*
 * Runs when the server acknowledges a posted play. It tells the shared PvpPlayPoster to drop the
 * finished request and send the next queued one; Data is not read.
 */
using System.Collections.Generic;
using BravoNor.Engine.Dtos;
using BravoNor.Engine.Utilities;

namespace BravoNor.Multiplayer.Networking
{
    public class PvpPlayResponseExecutable : JsonExecutable, IExecutable
    {
        [Inject] public PvpPlayPoster Poster { private get; set; }
        public Dictionary<string, object> Data { get; set; }

        public void Execute()
        {
            Poster.HandlePostComplete();
        }
    }
}
