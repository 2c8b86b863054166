/*
 * Sends plays to the server one at a time. Every play is queued, only the front of the queue is in
 * flight, and the next play is sent when HandlePostComplete reports the current one done.
 */
using System.Collections.Generic;
using BravoNor.Core.Utilities;

namespace BravoNor.Multiplayer.Networking
{
    public class PvpPlayPoster
    {
        [Inject] public PvpDataPoster Poster { private get; set; }
        [Inject] public GameStateUpdateHandler StateUpdateHandler {  private get; set; }
        readonly Queue<PlayRequest> Requests = new Queue<PlayRequest>();

        public virtual void Post(string url, string data) {
            PlayRequest request = new PlayRequest(url, data);
		
            this.Requests.Enqueue(request);
		
            // The count is 1 only when the queue was empty before this enqueue. For example,
            // posting A sends it, while posting B as A is pending just waits.
            if (NotCurrentlyPosting())
            {
                Poster.Post(url, data, HandleError);
            }
        }

        /// <summary>
        /// Errors are reported but leave the request at the front of the queue.
        /// </summary>
        void HandleError(BravoNor.Engine.Dtos.ServerErrorResponseDto serverErrorResponse)
        {

            var error = new GameError(GameErrorCode.PvpNetworkError);
            StateUpdateHandler.HandleSendPlayError(error, serverErrorResponse);
        }

        private bool NotCurrentlyPosting()
        {
            return Requests.Count <= 1;
        }
        
        /// <summary>
        /// Dequeues the finished front and sends the next one; with B waiting behind A, this drops
        /// A and posts B. Does nothing on an empty queue.
        /// </summary>
        public virtual void HandlePostComplete()
        {
            if(Requests.Count <= 0)
                return;
			
            Requests.Dequeue();
			
            if(Requests.Count > 0)
            {
                PlayRequest req = Requests.Peek();
				
                Poster.Post(req.Url, req.Data, HandleError);
            }
        }
        
        private struct PlayRequest
        {
            public readonly string Url;
            public readonly string Data;

            public PlayRequest (string url, string data)
            {
                Url = url;
                Data = data;
            }
        }
    }
}
