/*
 * Holds two empty nested classes, Engine and AI, with no members.
 */
namespace BravoNor.Core.Application
{
	public class PerfCategories
    {
	    public class Engine
	    {
		    
	    }
		
	    public class AI
	    {
		    
	    }
    }
}
