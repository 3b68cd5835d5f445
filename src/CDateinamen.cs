/*
 * Holds the names of the files the program opens. CEinstellungen and CLangTexte join them to the
 * executable's directory with a backslash.
 */
using System;

namespace Renlanex
{
	public class CDateinamen
	{
		public const string Auctionators				= "auctionators.txt";
		public const string Einstellungen				= "einstellungen.txt";
		public const string Countries						= "countries.txt";
		public const string Langtexte						= "langtexte.txt";
		public const string Regions							= "regions.txt";
		public const string Version							= "version.txt";
		public const string KategorieVersion		= "categoryversion.txt";
		public const string RenlaNex				= "Renlanex.exe";

		public CDateinamen()
		{

		}
	}
}
