// Stand-in for Xamarin.Forms (not served here, and no phone runs here): the types and members that the
// app and its XAML use, holding what is set and raising the events a user's actions raise. Nothing is
// drawn. Page code runs on one main thread, as on a phone; DisplayAlert prints one line and answers
// with its accept button. Button.SendClicked, ToolbarItem.Activate, View.Tap and ListView.Tap do what a
// user's tap does.
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Xamarin.Forms
{
    public class BindableProperty
    {
        internal BindableProperty(string propertyName) { PropertyName = propertyName; }
        public string PropertyName { get; }
    }

    public class Element : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged(string propertyName) => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }

    public class VisualElement : Element
    {
        /// <summary>
        /// Setting these raises no PropertyChanged in this stub, unlike Xamarin.Forms, where they
        /// are bindable properties that notify on change.
        /// </summary>
        public bool IsVisible { get; set; } = true;
        public bool IsEnabled { get; set; } = true;
        public double Rotation { get; set; }
        public bool Focus() => IsVisible && IsEnabled;
    }

    public interface IGestureRecognizer { }

    public class TapGestureRecognizer : IGestureRecognizer
    {
        public event EventHandler Tapped;
        public void SendTapped(View sender) => Tapped?.Invoke(sender, EventArgs.Empty);
    }

    public class View : VisualElement
    {
        public LayoutOptions HorizontalOptions { get; set; } = LayoutOptions.Fill;
        public IList<IGestureRecognizer> GestureRecognizers { get; } = new List<IGestureRecognizer>();
        public void Tap()
        {
            foreach (var oRecognizer in GestureRecognizers.OfType<TapGestureRecognizer>().ToList())
                oRecognizer.SendTapped(this);
        }
    }

    public class Layout : View
    {
        public IList<View> Children { get; } = new List<View>();
    }

    public class StackLayout : Layout { }
    public class Grid : Layout { }
    public class RelativeLayout : Layout { }

    public class ScrollView : View
    {
        public View Content { get; set; }
    }

    public class Label : View
    {
        public string Text { get; set; }
    }

    public class Entry : View
    {
        public string Text { get; set; }
    }

    public class Editor : View
    {
        public string Text { get; set; }
    }

    public class Button : View
    {
        public string Text { get; set; }
        public event EventHandler Clicked;
        public void SendClicked()
        {
            if (IsEnabled)
                Clicked?.Invoke(this, EventArgs.Empty);
        }
    }

    public class Picker : View
    {
        int iSelectedIndex = -1;
        public Picker()
        {
            var colItems = new ObservableCollection<string>();
            colItems.CollectionChanged += (s, e) => SelectedIndex = Math.Min(SelectedIndex, Items.Count - 1);
            Items = colItems;
        }
        public IList<string> Items { get; }
        public event EventHandler SelectedIndexChanged;
        public int SelectedIndex
        {
            get => iSelectedIndex;
            set
            {
                int iIndex = Math.Max(-1, Math.Min(value, Items.Count - 1));
                if (iIndex == iSelectedIndex)
                    return;
                iSelectedIndex = iIndex;
                SelectedIndexChanged?.Invoke(this, EventArgs.Empty);
            }
        }
    }

    /// <summary>
    /// This stub's DateChangedEventArgs carries no OldDate or NewDate, unlike Xamarin.Forms, where
    /// it has both.
    /// </summary>
    public class DateChangedEventArgs : EventArgs { }

    public class DatePicker : View
    {
        DateTime dDate = DateTime.Today;
        public event EventHandler<DateChangedEventArgs> DateSelected;
        public DateTime Date
        {
            get => dDate;
            set
            {
                var dOld = dDate;
                dDate = value.Date;
                if (dOld != dDate)
                    DateSelected?.Invoke(this, new DateChangedEventArgs());
            }
        }
    }

    public class TimePicker : View
    {
        public static readonly BindableProperty TimeProperty = new BindableProperty(nameof(Time));
        TimeSpan tsTime;
        public TimeSpan Time
        {
            get => tsTime;
            set
            {
                if (tsTime == value)
                    return;
                tsTime = value;
                OnPropertyChanged(TimeProperty.PropertyName);
            }
        }
    }

    public abstract class ImageSource
    {
        public static ImageSource FromStream(Func<Stream> stream) => new StreamImageSource { Stream = stream };
        /// <summary>
        /// In this stub any string gives a FileImageSource, unlike Xamarin.Forms, which gives a
        /// UriImageSource for an absolute non-file URI such as an http address.
        /// </summary>
        public static implicit operator ImageSource(string file) => new FileImageSource { File = file };
    }

    public class FileImageSource : ImageSource
    {
        public string File { get; set; }
    }

    public class StreamImageSource : ImageSource
    {
        public Func<Stream> Stream { get; set; }
    }

    public class Image : View
    {
        public ImageSource Source { get; set; }
    }

    /// <summary>
    /// This stub's ItemTappedEventArgs carries no Item, Group or ItemIndex, unlike Xamarin.Forms;
    /// here the tapped item is found only in ListView.SelectedItem, which Tap sets.
    /// </summary>
    public class ItemTappedEventArgs : EventArgs { }

    public class ListView : View
    {
        public IEnumerable ItemsSource { get; set; }
        public object SelectedItem { get; set; }
        public event EventHandler<ItemTappedEventArgs> ItemTapped;
        public void Tap(object item)
        {
            SelectedItem = item;
            ItemTapped?.Invoke(this, new ItemTappedEventArgs());
        }
    }

    public class ToolbarItem : Element
    {
        public string Text { get; set; }
        public event EventHandler Clicked;
        public void Activate() => Clicked?.Invoke(this, EventArgs.Empty);
    }

    public enum LayoutAlignment { Start, Center, End, Fill }

    public readonly record struct LayoutOptions(LayoutAlignment Alignment, bool Expands)
    {
        public static readonly LayoutOptions Start = new(LayoutAlignment.Start, false);
        public static readonly LayoutOptions Center = new(LayoutAlignment.Center, false);
        public static readonly LayoutOptions End = new(LayoutAlignment.End, false);
        public static readonly LayoutOptions Fill = new(LayoutAlignment.Fill, false);
        public static readonly LayoutOptions StartAndExpand = new(LayoutAlignment.Start, true);
        public static readonly LayoutOptions CenterAndExpand = new(LayoutAlignment.Center, true);
        public static readonly LayoutOptions EndAndExpand = new(LayoutAlignment.End, true);
        public static readonly LayoutOptions FillAndExpand = new(LayoutAlignment.Fill, true);
    }

    /// <summary>
    /// This stub's Color keeps only the hex text, unlike Xamarin.Forms, whose Color parses it into
    /// red, green, blue and alpha components.
    /// </summary>
    public readonly record struct Color(string Hex)
    {
        public static Color FromHex(string hex) => new(hex);
    }

    public struct Font { }

    public interface INavigation
    {
        IReadOnlyList<Page> NavigationStack { get; }
        IReadOnlyList<Page> ModalStack { get; }
        Task PushAsync(Page page);
        Task<Page> PopAsync();
        Task PopToRootAsync();
        Task PushModalAsync(Page page);
        Task<Page> PopModalAsync();
    }

    // Pages in a NavigationPage share its stack; the modal stack is the application's, open to every page.
    class NavigationProxy : INavigation
    {
        readonly List<Page> colStack;
        public NavigationProxy(List<Page> stack) { colStack = stack; }
        List<Page> Stack => colStack ?? throw new InvalidOperationException("PushAsync is not supported outside a NavigationPage.");
        List<Page> Modal => Application.Current.colModalStack;
        public IReadOnlyList<Page> NavigationStack => (IReadOnlyList<Page>)colStack ?? Array.Empty<Page>();
        public IReadOnlyList<Page> ModalStack => Modal;

        /// <summary>
        /// In this stub no page gets Disappearing, whether a push covers it or a pop removes it,
        /// unlike Xamarin.Forms; Page here has no Disappearing event.
        /// </summary>
        public Task PushAsync(Page page)
        {
            Stack.Add(page);
            page.Navigation = this;
            page.SendAppearing();
            return Task.CompletedTask;
        }

        public Task<Page> PopAsync()
        {
            var oPage = Stack[^1];
            Stack.RemoveAt(Stack.Count - 1);
            Stack[^1].SendAppearing();
            return Task.FromResult(oPage);
        }

        public Task PopToRootAsync()
        {
            Stack.RemoveRange(1, Stack.Count - 1);
            Stack[0].SendAppearing();
            return Task.CompletedTask;
        }

        /// <summary>
        /// In this stub the modal page gets no Appearing when pushed, and a pop does not raise
        /// Appearing on the page beneath, unlike Xamarin.Forms.
        /// </summary>
        public Task PushModalAsync(Page page)
        {
            Modal.Add(page);
            return Task.CompletedTask;
        }

        public Task<Page> PopModalAsync()
        {
            var oPage = Modal[^1];
            Modal.RemoveAt(Modal.Count - 1);
            return Task.FromResult(oPage);
        }
    }

    public class Page : VisualElement
    {
        readonly Dictionary<string, object> colNames = new Dictionary<string, object>();
        public string Title { get; set; }
        public INavigation Navigation { get; internal set; } = new NavigationProxy(null);
        public IList<ToolbarItem> ToolbarItems { get; } = new List<ToolbarItem>();
        public event EventHandler Appearing;

        protected virtual void OnAppearing() { }

        internal void SendAppearing()
        {
            OnAppearing();
            Appearing?.Invoke(this, EventArgs.Empty);
        }

        public Task DisplayAlert(string title, string message, string cancel)
        {
            Console.WriteLine($"ALERT {title}: {message?.Replace('\n', ' ')} [{cancel}]");
            return Task.CompletedTask;
        }

        public Task<bool> DisplayAlert(string title, string message, string accept, string cancel)
        {
            Console.WriteLine($"ALERT {title}: {message?.Replace('\n', ' ')} [{accept}/{cancel}]");
            return Task.FromResult(true);
        }

        public T FindByName<T>(string name) => colNames.TryGetValue(name, out var oElement) ? (T)oElement : default;

        internal void RegisterName(string name, object element) => colNames[name] = element;
    }

    public class ContentPage : Page
    {
        public View Content { get; set; }
    }

    public class NavigationPage : Page
    {
        readonly List<Page> colStack = new List<Page>();
        public NavigationPage(Page root)
        {
            Navigation = new NavigationProxy(colStack);
            colStack.Add(root);
            root.Navigation = Navigation;
        }
        public Color BarBackgroundColor { get; set; }
        public Page CurrentPage => colStack[^1];
    }

    public class Application : Element
    {
        internal readonly List<Page> colModalStack = new List<Page>();
        Page oMainPage;
        public Application() { Current = this; }
        public static Application Current { get; set; }
        public Page MainPage
        {
            get => oMainPage;
            set
            {
                oMainPage = value;
                colModalStack.Clear();
                ((value as NavigationPage)?.CurrentPage ?? value)?.SendAppearing();
            }
        }
    }

    public static class Device
    {
        public static void BeginInvokeOnMainThread(Action action) => MainThread.Context.Post(_ => action(), null);

        public static Task<T> InvokeOnMainThreadAsync<T>(Func<T> func)
        {
            var tcs = new TaskCompletionSource<T>(TaskCreationOptions.RunContinuationsAsynchronously);
            BeginInvokeOnMainThread(() =>
            {
                try { tcs.SetResult(func()); }
                catch (Exception ex) { tcs.SetException(ex); }
            });
            return tcs.Task;
        }

        public static Task InvokeOnMainThreadAsync(Action action) => InvokeOnMainThreadAsync(() => { action(); return true; });
    }

    // The phone's main thread: one thread that runs the posted work in turn; awaits in page code come back to it.
    sealed class MainThread : SynchronizationContext
    {
        public static readonly MainThread Context = new MainThread();
        readonly BlockingCollection<(SendOrPostCallback, object)> colQueue = new BlockingCollection<(SendOrPostCallback, object)>();

        MainThread()
        {
            new Thread(Run) { IsBackground = true, Name = "Main thread" }.Start();
        }

        void Run()
        {
            SetSynchronizationContext(this);
            foreach (var (callback, state) in colQueue.GetConsumingEnumerable())
            {
                try { callback(state); }
                catch (Exception ex) { Console.Error.WriteLine("Unhandled exception on the main thread: " + ex); }
            }
        }

        public override void Post(SendOrPostCallback d, object state) => colQueue.Add((d, state));
        public override SynchronizationContext CreateCopy() => this;
    }
}
