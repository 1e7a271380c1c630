using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;
using System.Xml;
using System.Xml.Serialization;
using System.Resources;
using System.Text;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq.Expressions;
using System.Linq;
using System.Windows.Threading;
using System.Windows.Controls.Primitives;
using System.Collections;
using System.Reflection;
using System.Reflection.Emit;

namespace Seldelio.Common.Motors
{
    /// <summary>
    /// Every value is kept as the raw attribute text and nothing is parsed or range-checked here.
    /// An absent attribute leaves its property null.
    /// </summary>
    public class InductionMotorData : IInductionMotorData
    {
        /// <summary>
        /// Unqualified form means the attributes are matched without a namespace prefix, even when
        /// the element itself is namespaced.
        /// </summary>
        [XmlAttribute("model", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Model { get; set; }

        [XmlAttribute("power", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Power { get; set; }

        [XmlAttribute("hP", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string HP { get; set; }

        [XmlAttribute("voltage", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Voltage { get; set; }

        [XmlAttribute("current", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Current { get; set; }

        [XmlAttribute("speed", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Speed { get; set; }

        [XmlAttribute("frequency", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Frequency { get; set; }

        [XmlAttribute("powerFactor", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string PowerFactor { get; set; }

        [XmlAttribute("poles", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Poles { get; set; }

        [XmlAttribute("connection", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Connection { get; set; }

        [XmlAttribute("image", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Image { get; set; }

        [XmlAttribute("description", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Description { get; set; }
        /// <summary>
        /// The model text is the display string; it is null when the model attribute is missing.
        /// </summary>
        public override string ToString()
        {
            return Model;
        }
    }

    public class MotorData : IMotorData
    {
        /// <summary>
        /// Starts as an empty list so a catalogue with no manufacturers reads as empty rather than
        /// null.
        /// </summary>
        List<MotorManufacturer> manufacturers = new List<MotorManufacturer>();


        public MotorData()
        {
        }


        public List<MotorManufacturer> Manufacturers
        {
            get
            {
                return this.manufacturers;
            }
            set
            {
                // Assigning null would make the IMotorData view below throw when it enumerates the
                // field.
                this.manufacturers = value;
            }
        }



        [XmlIgnore()]
        List<IMotorManufacturer> IMotorData.Manufacturers
        {
            get
            {
                // A new list is built on every read, so adding to or removing from the returned
                // list does not change this catalogue. The MotorManufacturer objects themselves
                // are shared, not copied.
                List<IMotorManufacturer> mans = new List<IMotorManufacturer>();
                foreach (MotorManufacturer man in this.manufacturers)
                {
                    mans.Add(man);
                }

                return mans;
            }
        }
        

    }

    public class MotorManufacturer : IMotorManufacturer
    {
        [XmlAttribute("name", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Name { get; set; }
        /// <summary>
        /// Without XmlArray attributes the serializer uses the property names as element names.
        /// Either list can be null, which the interface views below allow for.
        /// </summary>
        public List<InductionMotorData> InductionMotors { get; set; }
        public List<PermanentMagnetMotorData> PermanentMagnetMotors { get; set; }
        public override string ToString()
        {
            return Name;
        }

        /// <summary>
        /// Always true, and kept out of the XML.
        /// </summary>
        [XmlIgnore()]
        public bool IsEnabled { get => true; }

        List<IInductionMotorData> IMotorManufacturer.InductionMotors
        {
            get
            {
                // Returns a fresh copy each time. A null list yields an empty one, never null.
                List<IInductionMotorData> list = new List<IInductionMotorData>();
                if (this.InductionMotors != null)
                {
                    foreach (InductionMotorData data in this.InductionMotors)
                    {
                        list.Add(data);
                    }
                }

                return list;
            }
        }

        List<IPermanentMagnetMotorData> IMotorManufacturer.PermanentMagnetMotors
        {
            get
            {
                // Same rule as the induction view: a fresh copy, empty when the list is null.
                List<IPermanentMagnetMotorData> list = new List<IPermanentMagnetMotorData>();
                if (this.PermanentMagnetMotors != null)
                {
                    foreach (PermanentMagnetMotorData data in this.PermanentMagnetMotors)
                    {
                        list.Add(data);
                    }
                }

                return list;
            }
        }
    }

    /// <summary>
    /// Same raw-string rule as InductionMotorData: values are attribute text, and null when absent.
    /// </summary>
    public class PermanentMagnetMotorData : IPermanentMagnetMotorData
    {
        [XmlAttribute("model", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Model { get; set; }

        [XmlAttribute("maxMechanicalSpeed", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string MaxMechanicalSpeed { get; set; }

        [XmlAttribute("maxCurrent", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string MaxCurrent { get; set; }

        [XmlAttribute("ratedCurrent", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string RatedCurrent { get; set; }

        [XmlAttribute("ratedTorque", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string RatedTorque { get; set; }

        [XmlAttribute("kT", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string KT { get; set; }

        [XmlAttribute("poles", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Poles { get; set; }

        [XmlAttribute("inertia", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Inertia { get; set; }

        [XmlAttribute("statorInductance", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string StatorInductance { get; set; }

        [XmlAttribute("backEmf", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string BackEmf { get; set; }

        [XmlAttribute("statorResistance", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string StatorResistance { get; set; }

        [XmlAttribute("thermalTC", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ThermalTC { get; set; }

        public override string ToString()
        {
            return Model;
        }

        /// <summary>
        /// Not part of the attribute set. The getter always returns an empty string and any
        /// assigned value is dropped. Because there is no XmlIgnore, the serializer treats it as an
        /// element, writing it empty and discarding anything read.
        /// </summary>
        public string Description
        {
            get { return string.Empty; }
            set { }
        }

        /// <summary>
        /// Always null, and the setter discards its input, so a null string is what the serializer
        /// sees on write.
        /// </summary>
        public string Image
        {
            get { return null; }
            set { }
        }
    }
}
namespace Seldelio.Common.Constants
{
    /// <summary>
    /// Enumeration entries in soft parameters are separated by SoftParameterEnumDelimiter, so that
    /// character must not occur inside any entry text. SoftParameterStartTag has the same value,
    /// 1900, as Tag.SelectedMacroEnum.
    /// </summary>
    public static class SoftParameter
    {
        /// <summary>
        /// XML type namespace
        /// </summary>
        public static string TypesNameSpace = "local";

        /// <summary>
        /// Soft Parameter Enum in STD namespace
        /// </summary>
        public static string SoftParameterEnumType = "std:UINT";

        /// <summary>
        /// Seperator used for enumerations in soft parameters, should be unsued ASCII character
        /// </summary>
        public static char SoftParameterEnumDelimiter = '#';

        /// <summary>
        /// First soft parameter SGT tag number
        /// </summary>
        public static long SoftParameterStartTag = 1900;

    }

    public static class Tag
    {
        public static Int32 DriveName = 961;
        public static Int32 Reference = 682;
        public static Int32 LocalControl = 591;
        public static Int32 LocalReference = 592;
        public static Int32 AppReference = 680;
        public static Int32 CommsReference = 681;
        public static Int32 RatedMotorCurrent = 455;
        public static Int32 DCLinkVoltage = 392;
        public static Int32 ActualSpeedRPM = 393;
        public static Int32 ActualSpeedHz = 394;
        public static Int32 ActualSpeedPercent = 395;
        public static Int32 MotorType = 511;

        public static Int32 CommsRequired = 44;
        public static Int32 CommsFitted = 45;
        public static Int32 CommsDiagnostic = 51;

        public static Int32 PowerStackFitted = 543;
        public static Int32 PowerStack = 987;

        public static Int32 DriveDiagnostic = 688;

        public static Int32 IOOptionRequired = 1178;
        public static Int32 IOOptionFitted = 1179;
        public static Int32 IOOptionDiagnostic = 1180;
        public static Int32 LocalCommandWord = 593;
        public static Int32 ControlWord = 644;
        public static Int32 IPAddress = 926;

        public static Int32 FirmwareVersion = 1100;

        public static Int32 StatusWord = 661;
        public static Int32 SequencingState = 678;
        public static Int32 TargetState = 988;
        public static Int32 ActualState = 989;
        public static Int32 FirstTrip = 696;
        public static Int32 TripHistory = 895;
        public static Int32 ConfigFaultArea = 997;

        public static Int32 SystemOptionRequired = 1739;
        public static Int32 SystemOptionFitted = 1740;
        public static Int32 SystemOptionStatus = 1741;
        public static Int32 Favourites = 1188;

        public static Int32 CoDeSysApplicationName = 1040;
        public static Int32 CoDeSysApplicationAuthor = 1054;
        public static Int32 CoDeSysApplicationVersion = 1061;
        public static Int32 CoDeSysApplicationDescription = 1068;

        public static Int32 SaveAllParameters = 1001;

        public static Int32 SelectedMacroID = 1090;
        /// <summary>
        /// Same number as SoftParameter.SoftParameterStartTag, so the macro enumeration and the
        /// first soft parameter share a tag.
        /// </summary>
        public static Int32 SelectedMacroEnum = 1900;
        public static Int32 ApplicationName = 1554;
        public static Int32 ProductCodeFlags = 1551;
        public static Int32 ProjectArchivePresent = 1039;
        public static Int32 ProjectArchivePresentInternalFlash = 410;
        public static Int32 SdCardState = 1033;

        public static Int32 ConfigurationLock = 118;
    }
}
namespace Seldelio.Common.Command
{
    /// <summary>
    /// This class implements a command that relays execution to delegates
    /// taking a parameter of the given type.
    /// </summary>
    public class RelayCommand<T> : ICommand
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="RelayCommand&lt;T&gt;"/> class.
        /// </summary>
        /// <param name="execute">The execute.</param>
        public RelayCommand(Action<T> execute) : this(execute, null) { }
        /// <summary>
        /// Initializes a new instance of the <see cref="RelayCommand&lt;T&gt;"/> class.
        /// </summary>
        /// <param name="execute">The execute.</param>
        /// <param name="canExecute">The can execute.</param>
        /// <exception cref="System.ArgumentNullException">execute</exception>
        public RelayCommand(Action<T> execute, Predicate<T> canExecute)
        {
            // Execute calls the delegate without a check, so a null is rejected at construction
            // rather than on first use.
            if (execute == null) throw new ArgumentNullException("execute");

            _execute = execute;
            _canExecute = canExecute;
        }

        #endregion


        #region ICommand Members

        readonly Action<T> _execute = null;
        readonly Predicate<T> _canExecute = null;
        [DebuggerStepThrough]
        public bool CanExecute(object parameter)
        {
            // With no predicate the command is always enabled. The cast requires the parameter to
            // be a T; when T is a value type, a null parameter makes the cast throw.
            return _canExecute == null || _canExecute((T)parameter);
        }

        /// <summary>
        /// Called when [can execute changed].
        /// </summary>
        public event EventHandler CanExecuteChanged
        {
            // Handlers are forwarded to CommandManager.RequerySuggested only when a predicate
            // exists, since without one the answer never changes. Remove applies the same test,
            // and because the field is readonly it always gives the same answer as add did.
            add { if (this._canExecute != null) CommandManager.RequerySuggested += value; }
            remove { if (this._canExecute != null) CommandManager.RequerySuggested -= value; }

        }

        /// <summary>
        /// Executes the specified parameter.
        /// </summary>
        /// <param name="parameter">The parameter.</param>
        public void Execute(object parameter)
        {
            // Same cast rule as CanExecute. The predicate is not consulted here, so a direct call
            // to Execute runs even when CanExecute would return false.
            _execute((T)parameter);
        }

        /// <summary>
        /// This function is called from the command manager whenever it thinks the can execute state of the
        /// command might have changed
        /// </summary>
        /// <param name="e"></param>
        public void RaiseCanExecuteChanged(EventArgs e)
        {
            // The argument is ignored. This asks WPF to requery every command listening to
            // RequerySuggested, not only this one.
            CommandManager.InvalidateRequerySuggested();
        }
        #endregion
    }

    /// <summary>
    /// This class implements a command that relays execution to
    /// parameterless delegates.
    /// </summary>
    public class RelayCommand : ICommand
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="RelayCommand"/> class.
        /// </summary>
        /// <param name="execute">The execute.</param>
        public RelayCommand(Action execute) : this(execute, null) { }
        /// <summary>
        /// Initializes a new instance of the <see cref="RelayCommand"/> class.
        /// </summary>
        /// <param name="execute">The execute.</param>
        /// <param name="canExecute">The can execute.</param>
        /// <exception cref="System.ArgumentNullException">execute</exception>
        public RelayCommand(Action execute, Func<bool> canExecute)
        {
            // Execute calls the delegate without a check, so a null is rejected here.
            if (execute == null) throw new ArgumentNullException("execute");

            _execute = execute;
            _canExecute = canExecute;
        }

        #endregion


        #region ICommand Members

        readonly Action _execute;
        readonly Func<bool> _canExecute;
        [DebuggerStepThrough]
        public bool CanExecute(object parameter)
        {
            // With no predicate the command is always enabled.
            return _canExecute == null || _canExecute();
        }

        /// <summary>
        /// Called when [can execute changed].
        /// </summary>
        public event EventHandler CanExecuteChanged
        {
            // Subscribes only when a predicate exists; remove mirrors the same readonly test.
            add { if (this._canExecute != null) CommandManager.RequerySuggested += value; }
            remove { if (this._canExecute != null) CommandManager.RequerySuggested -= value; }

        }

        /// <summary>
        /// Executes the specified parameter.
        /// </summary>
        public void Execute(object parameter)
        {
            _execute();
        }

        /// <summary>
        /// This function is called from the command manager whenever it thinks the can execute state of the
        /// command might have changed
        /// </summary>
        /// <param name="e"></param>
        public void RaiseCanExecuteChanged(EventArgs e)
        {
            // The argument is ignored; all commands listening to RequerySuggested are requeried.
            CommandManager.InvalidateRequerySuggested();
        }
        #endregion
    }
}
namespace Seldelio.Common.AttachedBehaviours
{
    /// <summary>
    /// Generates dynamic event handlers at runtime.
    /// <para>
    /// Attached behaviors frequently need to subscribe
    /// to the events of the AssociatedObject, for 
    /// example to know when to perform an action.
    /// </para>
    /// <para>
    /// Make sure to unsubscribe from the events in 
    /// the OnDetaching of the behavior!
    /// </para>
    /// </summary>
    public static class EventHandlerGenerator
    {
        /// <summary>
        /// Creates the delegate.
        /// </summary>
        /// <param name="eventHandlerType">Type of the event handler to create. For example you could pass in the type of the MouseMove event</param>
        /// <param name="methodToInvoke">The method to invoke.</param>
        /// <param name="methodInvoker">The object invoking the event.</param>
        /// <returns>An System.Delegate.</returns> 
        public static Delegate CreateDelegate(Type eventHandlerType, MethodInfo methodToInvoke, object methodInvoker)
        {
            // The generated handler takes the invoking object as argument 0, followed by the
            // event's own parameters. It is then closed over methodInvoker, so its visible
            // signature matches eventHandlerType. For a handler of (object sender, MouseEventArgs
            // e) the parameter types become [invoker type, object, MouseEventArgs].
            MethodInfo handlerInfo = eventHandlerType.GetMethod("Invoke");
            Type result = handlerInfo.ReturnParameter.ParameterType;
            // The dynamic method is built with a void return type, so only handler types whose
            // Invoke returns void can be bound to it.
            if (result != typeof(void))
            {
                throw new ApplicationException("Delegate has a return type. This only supprts event handlers that are void");
            }

            ParameterInfo[] parameters = handlerInfo.GetParameters();
            // One extra slot at the front holds the invoker, which CreateDelegate binds as the
            // closed first argument.
            Type[] parameterTypes = new Type[parameters.Length + 1];

            // set first param to that of the the object invoking the methed
            parameterTypes[0] = methodInvoker.GetType();

            // set subsequent params to match
            for (int i = 0; i < parameters.Length; i++)
            {
                parameterTypes[i + 1] = parameters[i].ParameterType;
            }

            DynamicMethod handler = new DynamicMethod("", null, parameterTypes, typeof(EventHandlerGenerator));

            ILGenerator methodGenerator = handler.GetILGenerator();
            LocalBuilder argsArray = methodGenerator.DeclareLocal(typeof(object[]));

            // x = new object[number of parameters + 1]
            methodGenerator.Emit(OpCodes.Ldc_I4, parameters.Length + 1);
            methodGenerator.Emit(OpCodes.Newarr, typeof(object));
            methodGenerator.Emit(OpCodes.Stloc, argsArray);

            for (int i = 1; i < parameters.Length + 1; i++)
            {
                // x[i] = arg[i] 
                methodGenerator.Emit(OpCodes.Ldloc, argsArray);
                methodGenerator.Emit(OpCodes.Ldc_I4, i);
                // Argument i of the dynamic method is event parameter i-1, because argument 0 is
                // the invoker, so the argument index lines up with the array slot.
                methodGenerator.Emit(OpCodes.Ldarg, i);
                methodGenerator.Emit(OpCodes.Stelem_Ref);
            }

            // push the array and the invoking object, then call the method
            methodGenerator.Emit(OpCodes.Ldloc, argsArray);
            methodGenerator.Emit(OpCodes.Ldarg_0);
            methodGenerator.EmitCall(OpCodes.Call, methodToInvoke, null);
            // The call's result is discarded to leave the stack empty for the void return.
            // methodToInvoke therefore has to return a value for this Pop to have something to
            // remove.
            methodGenerator.Emit(OpCodes.Pop);
            methodGenerator.Emit(OpCodes.Ret);

            // Binding methodInvoker here fills argument 0, so every raise of the event reaches
            // methodToInvoke with the same invoker.
            return handler.CreateDelegate(eventHandlerType, methodInvoker);
        }
    }
}
namespace Seldelio.Common.Constants
{
    /// <summary>
    /// Values are explicit. TargetStateEnum reuses 3 and 7 for the same names, so a value cast
    /// between the two enums keeps its meaning.
    /// </summary>
    public enum ActualStateEnum
    {
        INITIALISING = 0,
        INITIALISED = 1,
        PREPARING_PREOP = 2,
        PREOPERATIONAL = 3,
        PREPARING = 4,
        FAILED_TO_READY = 5,
        READY_FOR_OP = 6,
        OPERATIONAL = 7,
        FAULTED = 8,
        FATAL_ERROR_RECOVER = 9,
    }
    /// <summary>
    /// Holds only PREOPERATIONAL and OPERATIONAL, with the same numbers as in ActualStateEnum.
    /// </summary>
    public enum TargetStateEnum
    {
        PREOPERATIONAL = 3,
        OPERATIONAL = 7
    }
}
namespace Seldelio.Common.Interfaces
{
    public interface IRequestCloseViewModel
    {
        /// <summary>
        /// This event is fired when the view model wants to 
        /// close it's view
        /// </summary>
        event RoutedEventHandler RequestClose;
    }
}
namespace Seldelio.Common.Motors
{
    public interface IInductionMotorData
    {
        string Connection { get; set; }
        string Current { get; set; }
        string Description { get; set; }
        string Frequency { get; set; }
        string HP { get; set; }
        string Image { get; set; }
        string Model { get; set; }
        string Poles { get; set; }
        string Power { get; set; }
        string PowerFactor { get; set; }
        string Speed { get; set; }
        string ToString();
        string Voltage { get; set; }
    }

    public interface IMotorData
    {
        /// <summary>
        /// Read-only through the interface; the shown implementation returns a new list on each
        /// read.
        /// </summary>
        List<IMotorManufacturer> Manufacturers { get; }
    }

    /// <summary>
    /// This inteface defines the contrete Model to Implement (decouple file and database)
    /// </summary>
    public interface IMotorDataProvider
    {
        /// <summary>
        /// Initialise database
        /// </summary>
        void InitialiseBuiltInMotorDataase();
        bool AddUserMotorsToDatabase(string motorXmlFilename, ref StringBuilder errorlog);

        /// <summary>
        /// Property to get current motor database
        /// </summary>
        IMotorData MotorDatabase { get; }

        bool InductionMotorSelected { get; set; }

        bool MotorFromDatabase { get; set; }
    }

    public interface IMotorManufacturer
    {
        List<IInductionMotorData> InductionMotors { get; }
        string Name { get; set; }
        List<IPermanentMagnetMotorData> PermanentMagnetMotors { get; }
        bool IsEnabled { get; }
        string ToString();
    }

    public interface IPermanentMagnetMotorData
    {
        string BackEmf { get; set; }
        string Inertia { get; set; }
        string KT { get; set; }
        string MaxCurrent { get; set; }
        string MaxMechanicalSpeed { get; set; }
        string Model { get; set; }
        string Poles { get; set; }
        string RatedCurrent { get; set; }
        string RatedTorque { get; set; }
        string StatorInductance { get; set; }
        string StatorResistance { get; set; }
        string ThermalTC { get; set; }
    }
}
namespace Seldelio.Common.WpfCustomControls
{
    public enum DateTimePickerFormat { Long, Short };

    /// <summary>
    /// Indicates whether or not an UI element has a "Filter String"
    /// </summary>
    public interface IFilterable
    {
        /// <summary>
        /// Text used to filter item
        /// </summary>
        string FilterString { get; set; }

        /// <summary>
        /// Method used to filter item
        /// </summary>
        Predicate<object> FilterMethod { get; }

    }

    /// <summary>
    /// Indicates whether or not an UI element has an IsExpended property
    /// </summary>
    public interface IHasIsExpandedProperty
    {
        /// <summary>
        /// Indicates whether or not an UI element is expanded
        /// </summary>
        bool IsExpanded { get; set; }

    }

    /// <summary>
    /// Indicates whether or not an item implements Visible on Screen detection
    /// </summary>
    public interface IHasVisibleOnScreen
    {
        bool IgnoreVisibleOnScreen { get; set; }

        /// <summary>
        /// Indicates whether or not this is visible on screen
        /// </summary>
        bool VisibleOnScreen { get; set; } // Whether or not this item is visible

        /// <summary>
        /// Indicates whether or not this item is inside a virtualizing panel
        /// </summary>
        bool InsideVirtualizingStackPanel { get; set; }
    }

    /// <summary>
    /// Interface for adding sorting functionality to any UI element
    /// </summary>
    public interface ISortable : IComparer
    {
        string SortBy { get; set; }

        ListSortDirection Direction { get; set; }
    }

    public interface ITreeModel
    {
        event EventHandler OnTreeListInitialised;
        void TreeListInitialised();
        IEnumerable GetChildren(object parent);
        IEnumerable GetChildrenSorted(object parent,
            string propertyName, ListSortDirection sortDirection);
        bool HasChildren(object parent);
    }

    public interface ITreeModelChanged
    {
        event TreeModelChangedEventHandler TreeModelChanged;
    }

    public interface ITreeModelExpandNode
    {
        event TreeModelExpandNodeEventHandler TreeModelExpandNode;
    }

    public enum IecTimeFormat
    {
        date,
        date_and_time,
        time_of_day,
        time
    };

    public delegate void TreeModelChangedEventHandler(object sender,
 TreeNodeChangedEventArgs e);
    public delegate void TreeModelExpandNodeEventHandler(object sender, ExpandTreeNodeEventArgs e);
    public enum TreeNodeChange { Add, Delete, Edit, Move };
}
