/*
 * Declares a hero config lookup by string id, plus a listing of every hero id.
 */
using BravoNor.Core.Data;
using System.Collections.Generic;

namespace BravoNor.Core.Services
{
	public interface HeroDataService
	{
		HeroConfig GetHero(string heroId);
		List<string> GetAllHeroIds();
	}
}
