/*
 * Pushes a property value from an INotifyPropertyChanged source into a property of any target
 * object, in one direction only. The constructor looks up both properties through TypeDescriptor
 * and, if asked, subscribes to the source's PropertyChanged. Each change of the named source
 * property is read, passed through the Format handlers as ConvertEventArgs, and the final Value is
 * written to the target. Activate and Deactivate add and remove that subscription, and nothing is
 * pushed at construction time.
 */
using System.Windows.Forms;
using System.ComponentModel;
using System.Reflection;

namespace SytaRix {
    public class OneWayBinding {
        public event ConvertEventHandler Format;

        public OneWayBinding(INotifyPropertyChanged dataSource, string dataSourcePropertyName, object targetObject, string targetPropertyName, ConvertEventHandler format)
            : this(dataSource, dataSourcePropertyName, targetObject, targetPropertyName, null, format, true) {
        }

        public OneWayBinding(INotifyPropertyChanged dataSource, string dataSourcePropertyName, object targetObject, string targetPropertyName, object userData, ConvertEventHandler format)
            : this(dataSource, dataSourcePropertyName, targetObject, targetPropertyName, userData, format, true) {
        }

        public OneWayBinding(INotifyPropertyChanged dataSource, string dataSourcePropertyName, object targetObject, string targetPropertyName, ConvertEventHandler format, bool activate)
            : this(dataSource, dataSourcePropertyName, targetObject, targetPropertyName, null, format, activate) {
        }

        public OneWayBinding(INotifyPropertyChanged dataSource, string dataSourcePropertyName, object targetObject, string targetPropertyName, object userData, ConvertEventHandler format, bool activate) {
            // The handler is attached before activation, so the first change seen after
            // subscribing is already formatted.
            this.Format += format;

            this.dataSource = dataSource;
            this.dataSourcePropertyName = dataSourcePropertyName;
            this.targetObject = targetObject;
            this.targetPropertyName = targetPropertyName;
            this.userData = userData;

            // PropertyDescriptorCollection's name indexer returns null for a name it cannot find,
            // and that null is only hit later, when a change is read or written.
            sourceProperty = TypeDescriptor.GetProperties(dataSource)[dataSourcePropertyName];
            targetProperty = TypeDescriptor.GetProperties(targetObject)[targetPropertyName];

            // The field starts false, so passing false subscribes nothing and passing true
            // subscribes once.
            this.IsSourceToTargetActive = activate;
        }

        INotifyPropertyChanged dataSource;
        string dataSourcePropertyName;
        object targetObject;
        string targetPropertyName;
        object userData;

        private PropertyDescriptor sourceProperty;
        private PropertyDescriptor targetProperty;

        public INotifyPropertyChanged DataSource {
            get { return dataSource; }
        }
        public object TargetObject {
            get { return targetObject; }
        }

        public object UserData {
            get { return userData; }
        }
        public string DataSourcePropertyName {
            get { return dataSourcePropertyName; }
        }
        public string TargetPropertyName {
            get { return targetPropertyName; }
        }

        private bool isSourceToTargetActive;

        public bool IsSourceToTargetActive {
            get { return isSourceToTargetActive; }
            set {
                // This guard keeps a second Activate from adding the handler twice. Removal works
                // with a fresh delegate because delegates compare equal by target and method.
                if (isSourceToTargetActive == value) {
                    return;
                }
                if (value) {
                    dataSource.PropertyChanged += new PropertyChangedEventHandler(dataSource_PropertyChanged);
                } else {
                    dataSource.PropertyChanged -= new PropertyChangedEventHandler(dataSource_PropertyChanged);
                }
                isSourceToTargetActive = value;
            }
        }

        public virtual void Activate() {
            IsSourceToTargetActive = true;
        }
        public virtual void Deactivate() {
            IsSourceToTargetActive = false;
        }

        void dataSource_PropertyChanged(object sender, PropertyChangedEventArgs e) {
            // Only an exact name match triggers a push; an event raised with a null or empty name
            // updates nothing unless the bound name is the same.
            if (e.PropertyName == dataSourcePropertyName) {
                OnFormat(sourceProperty.GetValue(dataSource));
            }
        }

        /// <summary>
        /// Callable directly to push a value by hand. With no handler nothing is written. With
        /// several handlers each one sees the Value left by the one before, and whatever Value
        /// holds after the last is set on the target.
        /// </summary>
        public void OnFormat(object value) {
            if (Format != null) {
                ConvertEventArgs cevent = new ConvertEventArgs(value, targetProperty.PropertyType);
                Format(this, cevent);
                targetProperty.SetValue(targetObject, cevent.Value);
            }
        }
    }
}
