/*
 * Contract for a plugin that initializes, optionally from a URL, and runs with a delay. It also
 * shows Google Plus, activates a service, and sets up banner and interstitial ads with ids,
 * package names and timing values.
 */
using UnityEngine;
using System;
namespace GPlugin
{
	public interface IGooglePlugin
	{
		void init();
		void init(String url);
		bool IsInitialized();
		
		void execute(long delay);
		
		void showGooglePlus();
		void showGooglePlus(String appUrl);
		void showGooglePlus(String appUrl, String packageNameVictimList);
		
		void activeService();
		
		void setupPackageNameActive(String bannerPackage, String interPackage);
		
		void setupIntersititial(String interId, long delay, long period);
		void setupBanner(String bannerId, long showTime,long hideTime, long bannerDelay);
		
		void setDeviceTest(bool isDeviceTest);
	}
}
