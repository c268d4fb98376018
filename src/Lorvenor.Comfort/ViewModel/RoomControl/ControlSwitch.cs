/*
 * Selects which room control is meant: lighting or heating.
 */
using Lorvenor.Comfort.Interfaces;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Views;
using Cyremex.SmartBuildings.SensorClient.Models;
using Lorvenor.Comfort.Services;

namespace Lorvenor.Comfort.ViewModel.RoomControl
{
	public enum ControlSwitch
	{
		Lighting,
		Heating
	}
}
