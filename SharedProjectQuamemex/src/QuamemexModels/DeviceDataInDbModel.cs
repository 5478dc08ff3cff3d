/*
 * Stores one device in SQLite along with its GSM and Wi-Fi module flags. Two records count as
 * equal when their Id matches.
 */
using SharedHelpers;
using SharedProjectQuamemex.CustomTypes;
using SQLite;
using SharedProjectQuamemex.Models;

namespace SharedProjectQuamemex.QuamemexModels
{
    public class DeviceDataInDbModel : DeviceModelBase, IItemWithId, ICopyAbleModel<DeviceModelBase>, ICopyAbleModel<DeviceDataInDbModel>
    {  
        /// <summary>
        /// SQLite assigns this on insert, so records not yet inserted all share the default 0 and
        /// therefore compare equal.
        /// </summary>
        [PrimaryKey]
        [AutoIncrement]
        public int Id { get; set; }


        private bool _isGsmModuleOnBoard;
        public bool IsGsmModuleOnBoard
        {
            get => _isGsmModuleOnBoard;
            set => Set(ref _isGsmModuleOnBoard, value);
        }

        private bool _isWifiModuleOnBoard;
        public bool IsWifiModuleOnBoard
        {
            get => _isWifiModuleOnBoard;
            set => Set(ref _isWifiModuleOnBoard, value);
        }

        /// <summary>
        /// Equality and the hash code both depend only on Id, so they stay consistent as keys in
        /// hashed collections.
        /// </summary>
        public override bool Equals(object obj)
        {
            DeviceDataInDbModel other = obj as DeviceDataInDbModel;
            return other != null && this.Id == other.Id;
        }

        public override int GetHashCode()
        {
            return Id;
        }

        /// <summary>
        /// The local Id is copied whatever shouldCopyIdFromServer says; that flag reaches only the
        /// base CopyTo.
        /// </summary>
        public void CopyTo(DeviceDataInDbModel another, bool shouldCopyIdFromServer)
        {
            base.CopyTo(another, shouldCopyIdFromServer);
            another.Id = Id;
            another.IsGsmModuleOnBoard = IsGsmModuleOnBoard;
            another.WasFirstTransferDone = WasFirstTransferDone;
        }
    }
}
