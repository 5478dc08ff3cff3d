/*
 * Keeps geofencing in step with the selected user's devices and sends a thermostat status message
 * over MQTT when a device's area state changes. SetGeofenceDataFromUser passes only the devices
 * with geofencing switched on to the shared GeofenceManager instance. InitializeMqttManager
 * installs the callback that manager invokes on an area change; the callback messages the affected
 * device, reports success or failure back to the manager and shows a local notification. Area
 * changes trigger nothing from here until InitializeMqttManager has run, because AreaChangedFunc
 * is assigned only there.
 */
using System.Linq;
using Xamarin.Forms;
using WebModels.Helpers;
using System;
using Pt32WifiMqtt.Data;
using Pt32WifiMqtt.AppSpecificProtocol;
using SharedProjectQuamemex.NewComProtocol.Messages.AbstractClassesInterfaces;
using SharedProjectQuamemex.DataSenders;
using SharedProjectQuamemex.Models;
using SharedProjectQuamemex.Services;
using SharedProjectQuamemex.LocalizationManager;
using SharedProjectQuamemex.Pages;
using WebModels.Enums;

namespace Pt32WifiMqtt.Helpers
{
    public class GeofenceHelper
    {
        /// <summary>
        /// Being async void, callers cannot await it, so the geofence update may still be running
        /// after the call returns and exceptions are not passed back to the caller.
        /// </summary>
        public static async void SetGeofenceDataFromUser(bool shouldActualizeLocation = true)
        {
            var devices = ((AppBase)Application.Current).AppWidthDataBaseNotGeneric.SelectedUser?.UsersDevices;
            // With no selected user, or a user without a device list, the manager is not called at
            // all.
            if (devices == null)
            {
                return;
            }

            // An empty list is still passed on when none of the devices has geofencing enabled.
            devices = devices.Where(x => x.IsUsingGeofence).ToList();
            await GeofenceManager.GetInstance().ActualiseAllGeofences(devices, shouldActualizeLocation);
        }

        public static void InitializeMqttManager()
        {
            GeofenceManager.GetInstance().AreaChangedFunc = async geofenceData =>
            {
                var mqttSender = new OneShotMqttSender();
                // The flag sent is the inverse of IsInArea: entering the area sends false, leaving
                // it sends true.
                var onBoard = !geofenceData.IsInArea;
                MessageBase message = MessagesHelper.GetSendThermStatusMessage(onBoard);
                var result = await mqttSender.ComunicateWithUnitWithRetries(
                    isResponseCorrect: bytes =>
                    {
                        // A reply counts only if it matches the therm status response expected for
                        // this device's type and the message just sent.
                        return MessagesHelper.GetThermStatusResponse(geofenceData.Device.DeviceType).DoesMessageMatch(message, bytes);
                    },
                    dataToSend: message.GetDataToBeSendWithIdentificationIfActivated(),
                    subscribeTopic: TopicsHelper.GetSubscribeTopic(geofenceData.Device.UniqueIdentifier.ToString(), geofenceData.Device.DeviceType),
                    publishTopic: TopicsHelper.GetPublishTopic(geofenceData.Device.UniqueIdentifier.ToString(), geofenceData.Device.DeviceType),
                    login: TopicsHelper.GetMqttLogin(geofenceData.Device.UniqueIdentifier.ToString(), geofenceData.Device.DeviceType),
                    password: geofenceData.Device.MqttPass
                    );
                var notification = DependencyService.Get<ILocalNotification>();
                // Permission is requested before either notification is sent.
                await notification.GetPermission();
                if (result.WasError)
                {
                    // When this data is already flagged as having failed, the failure is neither
                    // reported to the manager nor notified again.
                    if (geofenceData.HasGeofenceActivationFailedBefore)
                    {
                        return;
                    }

                    GeofenceManager.GetInstance().GeofenceChangeFailed(geofenceData);
                    var errorText = "";
                    if (geofenceData.IsInArea)
                    {
                        errorText = Pt32WifiStrings.LocationEnterFailedFor;
                    }
                    else
                    {
                        errorText = Pt32WifiStrings.LocationLeaveFailedFor;
                    }

                    errorText = errorText + " " + geofenceData.Device.Name;
                    notification.SendNotification(SharedStrings.Error, errorText);
                }
                else
                {
                    var successText = "";
                    if (geofenceData.IsInArea)
                    {
                        successText = $"{Pt32WifiStrings.EnteringArea} {geofenceData.Device.Name}";
                    }
                    else
                    {
                        successText = $"{Pt32WifiStrings.LeavingArea} {geofenceData.Device.Name}";
                    }

                    // The manager is told about the success before the user is notified.
                    GeofenceManager.GetInstance().GeofenceChangeSuccessfullySent(geofenceData);
                    notification.SendNotification(Pt32WifiStrings.GeofincingTitle, successText);
                }
            };
        }
    }
}
