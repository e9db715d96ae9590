/*
 * Shows the device list as tiles in a grid and raises VehicleSelected when the grid reports a
 * selected Device. The constructor builds four columns, and each time the control becomes visible
 * the devices are loaded into the grid's data source. The grid then asks
 * smartGrid1_CellDataBinding for each cell's display value, and its ObjectSelected event is turned
 * into VehicleSelected carrying the chosen Device.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DraveTor.Windows.Forms;
using DraveTor.BusinessObjects;
using DraveTor.BusinessObjects.Base;
using DraveTor.UI.Properties;

namespace DraveTor.UI.Controls
{
    using Device = DraveTor.BusinessObjects.Device;
    public partial class VehicleSelector : DevExpress.XtraEditors.XtraUserControl
    {
        #region constructors

        public event VehicleSelectedHandler VehicleSelected;
        protected virtual void OnVehicleSelected( VehicleSelectedEventArgs e )
        {
            // With no handler attached the event field is null, so raising it is skipped rather
            // than invoked.
            if( VehicleSelected != null )
                VehicleSelected( this, e );
        }
        public VehicleSelector( )
            : base( )
        {
            InitializeComponent();
            smartGrid1.SmartGridViewType = EnumSmartGridViewType.TileView;
            // Columns are added after InitializeComponent because smartGrid1 must exist before
            // columns can be attached to it.
            LoadTripColumns();
        }

        #endregion

        #region overrides

        protected override void OnLoad( EventArgs e )
        {
            base.OnLoad( e );
        }
        protected override void OnVisibleChanged( EventArgs e )
        {
            List<Device> devices = null;
            // Runs on every visibility change, so each time the control is shown the device list
            // is fetched again; hiding it keeps the previous data source.
            if( Visible )
            {
                // In the designer Device.GetDevices is not called, and six placeholder devices
                // give the tile layout something to render.
                if( !DesignMode )
                {
                    devices = BusinessObjects.Device.GetDevices();
                }
                else
                {
                    devices = new List<Device>( );
                    for( int i = 0; i < 6; i++ )
                    {
                        Device device = new Device( -1 ) as Device;
                        device.Make = "Test Make";
                        device.RegistrationNumber = "Test Registration";
                        device.Year = "Test Year";
                        device.Closed = false;
                        devices.Add( device );
                    }
                }

                smartGrid1.DataSource = devices;
            }
            base.OnVisibleChanged( e );
        }


        #endregion

        #region functions

        private void LoadTripColumns( )
        {
            // These upper-case keys are what IsColumn matches in smartGrid1_CellDataBinding, so
            // renaming one here needs the same change there.
            smartGrid1.Columns.Add( new SmartColumn( "MAKE", "Make", "Make" ) { UnboundType = DevExpress.Data.UnboundColumnType.String } );
            smartGrid1.Columns.Add( new SmartColumn( "YEAR", "Year", "Year" ) );
            smartGrid1.Columns.Add( new SmartColumn( "CLOSED", "Closed", "Closed" ) { ColumnType = ColumnType.Image, UnboundType = DevExpress.Data.UnboundColumnType.Object, TileTextElementAlignment = DevExpress.XtraEditors.TileItemContentAlignment.BottomCenter } );
            smartGrid1.Columns.Add( new SmartColumn( "REGISTRATIONNUMBER", "Registration Number", "RegistrationNumber" ) { UnboundType = DevExpress.Data.UnboundColumnType.String, UseFont = true, FontStyle = FontStyle.Bold | FontStyle.Underline, TileTextElementAlignment = DevExpress.XtraEditors.TileItemContentAlignment.BottomCenter } );
            // Called once, after all four columns have been added.
            smartGrid1.CreateColumns( );
        }

        #endregion

        #region event handlers

        private void smartGrid1_ObjectSelected( object Sender, ObjectSelectedEventArgs e )
        {
            // Selected objects that are not a Device raise no VehicleSelected.
            Device device = e.DataSourceObject as Device;
            if( device != null )
                OnVehicleSelected( new VehicleSelectedEventArgs( device ) );
        }
        private void smartGrid1_CellDataBinding( object Sender, CellDataBindingEventArgs e )
        {
            // Set before the column checks, so each cell shows the DisplayResult chosen below
            // instead of the bound property value.
            e.BindDisplayResultInstead = true;
            if( e.SmartColumn.IsColumn( "CLOSED" ) )
            {
                // CLOSED shows an image rather than text: car_grey1 for closed devices, LLB_car2
                // for open ones; a non-Device row leaves DisplayResult unset.
                Device device = e.DataSourceObject as Device;
                if( device != null )
                    e.DisplayResult = device.Closed ? Properties.Resources.car_grey1 : Properties.Resources.LLB_car2;
            }
            else if( e.SmartColumn.IsColumn( "MAKE" ) )
            {
                Device device = e.DataSourceObject as Device;
                // A non-Device row gives a null display value; the REGISTRATIONNUMBER and YEAR
                // branches below follow the same rule.
                e.DisplayResult = device != null ? device.Make : null;
            }
            else if( e.SmartColumn.IsColumn( "REGISTRATIONNUMBER" ) )
            {
                Device device = e.DataSourceObject as Device;
                e.DisplayResult = device != null ? device.RegistrationNumber : null;
            }
            else if( e.SmartColumn.IsColumn( "YEAR" ) )
            {
                Device device = e.DataSourceObject as Device;
                e.DisplayResult = device != null ? device.Year : null;
            }
        }


        #endregion
    }
}
