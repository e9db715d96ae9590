/*
 * Saves a device's odometer readings to the Odometer table through DataHandler; Save picks Insert
 * or Update from the id. Date and TimeZoneId have backing fields so their setters can call
 * OnChronologyChanged, inherited from BaseEntity, only when the value really changes. Insert
 * stores the new OdometerId from last_insert_rowid(), so later Save calls update that same row.
 */
using System.Collections.Generic;
using System;
using DraveTor.Utilities;

namespace DraveTor.BusinessObjects.Base
{


    [Serializable()]
    public abstract class OdometerAbstract : BaseEntity
    {

        #region Fields
        DateTime _date;
        string _timeZoneId;

        public int OdometerId { get; set; }
        public int DeviceId { get; set; }

        public DateTime Date
        { 
            get { return this._date;}
            set
            {
                // DateTime equality compares ticks only and ignores Kind, so Kind is checked
                // separately. Replacing 08:00 Unspecified with 08:00 Utc still counts as a change
                // and calls OnChronologyChanged.
                if (this._date != value || this._date.Kind != value.Kind)
                {
                    this._date = value;
                    OnChronologyChanged();
                }
            }
        }
        public string TimeZoneId 
        {
            get { return this._timeZoneId; } 
            set
            {
                // Compares the strings by value, so assigning the same id, or null over null,
                // triggers nothing.
                if (this._timeZoneId != value)
                {
                    this._timeZoneId = value;
                    OnChronologyChanged();
                }
            }
        }

        [BindAsDefinedType]
        public float Reading { get; set;}
        #endregion


        #region Public Methods

        public bool Save()
        {

            // Any id above 0 updates; an id of 0 or below takes the insert path and gets a new id.
            if(OdometerId > 0)
                return Update();
            return Insert();

        }
        public bool Update()
        {
            // Type is written as the constant 1 here and in Insert. DeviceId is absent from the
            // SET list, so only Insert stores it.
            return DataHandler.CallSqlText("UPDATE [Odometer]" +
                                                    " SET [Date] = @Date" +
                                                        ", [TimeZoneId] = @TimeZoneId" +
                                                        ", [Reading] = @Reading" +
                                                        ", [Type] = @Type" +
                                                    " WHERE [OdometerId] = @OdometerId ",
                                                new Dictionary<string, object>
							    {
								    { "@Date", this.Date },
								    { "@TimeZoneId", this.TimeZoneId },
								    { "@Reading", this.Reading },
								    { "@Type", 1 },
								    { "@OdometerID", this.OdometerId }
							    });
        }

        public bool Insert()
        {
            object val = DataHandler.CallSqlScalar("INSERT INTO [Odometer] ([DeviceId], [Date], [TimeZoneId], [Reading], [Type]) VALUES (@DeviceID, @Date, @TimeZoneId, @Reading, @Type); SELECT last_insert_rowid()",
                                                    new Dictionary<string, object>
							{
								{ "@DeviceID", this.DeviceId },
								{ "@Date", this.Date },
								{ "@TimeZoneId", this.TimeZoneId },
								{ "@Reading", this.Reading },
								{ "@Type", 1 }
							});
            if (val != null)
            {
                // The boxed value must be unboxed to long, its actual type, before it is narrowed
                // to int.
                OdometerId = (int)(long)val;

                return true;
            }

            return false;
        }
        #endregion

    }
}
