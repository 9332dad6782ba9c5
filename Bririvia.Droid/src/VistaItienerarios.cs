/*
 * Shows the weekly flight itineraries between two cities passed in the launching Intent, grouped
 * by the days each itinerary operates. OnCreate opens a progress dialog and starts a worker
 * thread. After a ten-second pause, that thread takes the three letters after the first '(' of
 * each city extra and asks CargarItinerarios for the matching records. Back on the UI thread,
 * procesarItinerarios turns each record into one Itinerario per operating day, filling seven
 * per-day lists held in fields. The first non-empty day from Monday to Sunday is selected, and
 * seven buttons then swap the RecyclerView between that day's RecyclerAdapter and a
 * RevisionReciclada message; the options menu opens other activities or web pages.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.OS;
using Android.Widget;
using Android.Views;

using Android.Support.V7.Widget;


using Bririvia.Droid.WSListaItinerarios;
using Bririvia.Logica;

namespace Bririvia.Droid
{
	/// <summary>
	/// The screen is fixed to portrait. Because ConfigChanges.Orientation is declared, an
	/// orientation change is delivered to the running activity instead of recreating it, so
	/// OnCreate and its load do not run again for that change.
	/// </summary>
	[Activity (Label = "Itinerarios", ConfigurationChanges = ConfigChanges.Orientation, ScreenOrientation = ScreenOrientation.Portrait, Theme="@android:style/Theme.Holo.Light")]			
	public class VistaItienerarios : Activity
	{
		/// <summary>
		/// The single list on screen. Its adapter is replaced, not updated, each time a day is
		/// chosen.
		/// </summary>
		RecyclerView rvVistaReciclada;
		RecyclerView.LayoutManager mLayoutManager;
		/// <summary>
		/// Holds the RecyclerAdapter for the day currently shown; it is reassigned on every
		/// selection that has flights.
		/// </summary>
		RecyclerView.Adapter mAdapter;
		/// <summary>
		/// Adapter that shows one line of text instead of flights. It is used whenever the chosen
		/// day's list is empty.
		/// </summary>
		RevisionReciclada myAdaptadorMensaje;
		List<Bririvia.Objetos.Itinerarios.Itinerario> listaItinerarios;
		/// <summary>
		/// Seven per-day lists, Monday through Sunday. They are created on the UI thread just
		/// before procesarItinerarios fills them, and the click handlers read them later without
		/// reloading.
		/// </summary>
		List<Bririvia.Objetos.Itinerarios.Itinerario> listaItinerariosLunes;
		List<Bririvia.Objetos.Itinerarios.Itinerario> listaItinerariosMartes;
		List<Bririvia.Objetos.Itinerarios.Itinerario> listaItinerariosMiercoles;
		List<Bririvia.Objetos.Itinerarios.Itinerario> listaItinerariosJueves;
		List<Bririvia.Objetos.Itinerarios.Itinerario> listaItinerariosViernes;
		List<Bririvia.Objetos.Itinerarios.Itinerario> listaItinerariosSabado;
		List<Bririvia.Objetos.Itinerarios.Itinerario> listaItinerariosDomingo;
		/// <summary>
		/// Modal spinner shown from OnCreate until the UI-thread block has finished building the
		/// screen.
		/// </summary>
		ProgressDialog mensajeCarga;

		protected override void OnCreate (Bundle bundle)
		{
			base.OnCreate (bundle);

			// Must come before every FindViewById below, because those calls look up views in this
			// layout.
			SetContentView (Resource.Layout.itinerarios);

			// Captured by the UI-thread lambda, which writes the route heading once the data has
			// arrived.
			TextView txtRuta = FindViewById<TextView> (Resource.Id.txtRuta);

			rvVistaReciclada = FindViewById<RecyclerView> (Resource.Id.rvVistaReciclada);

			// The seven day buttons are captured as locals by the handlers attached later. No
			// handler is wired until the service has answered, so taps before then do nothing.
			Button btnLunes = FindViewById<Button> (Resource.Id.btnLunes);
			Button btnMartes = FindViewById<Button> (Resource.Id.btnMartes);
			Button btnMiercoles = FindViewById<Button> (Resource.Id.btnMiercoles);
			Button btnJueves = FindViewById<Button> (Resource.Id.btnJueves);
			Button btnViernes = FindViewById<Button> (Resource.Id.btnViernes);
			Button btnSabado = FindViewById<Button> (Resource.Id.btnSabado);
			Button btnDomingo = FindViewById<Button> (Resource.Id.btnDomingo);

			// Plug in the linear layout manager.
			mLayoutManager = new LinearLayoutManager(this);
			rvVistaReciclada.SetLayoutManager(mLayoutManager);

			//Mensaje de comunciacion con ws.
			mensajeCarga = ProgressDialog.Show(this, "Cargando", "Por favor espere", true);

			//***************************************  INICIO WS   *********************************************

			Thread myThread = new Thread (delegate() {
				// The worker thread waits and fetches the route's itineraries; the day split and
				// the screen run on the UI thread once they arrive.
				Thread.Sleep (10000);
					// A missing extra makes GetStringExtra return null, and IndexOf below then
					// throws on the worker thread and the app stops.
					String ciudadOrigen = Intent.GetStringExtra("ciudadOrigen") ;
					String ciudadDestino = Intent.GetStringExtra("ciudadDestino");
					// Each city extra is expected to carry a three-letter code right after its
					// first '('. For "Xxxx (ABC)", IndexOf returns 5 and Substring(6, 3) gives
					// "ABC". With no '(' present, IndexOf gives -1, so the first three characters
					// are taken. Fewer than three characters after the '(' makes Substring throw.
					int index = ciudadOrigen.IndexOf('(');
					string origen = ciudadOrigen.Substring(index + 1, 3);
					index = ciudadDestino.IndexOf('(');
					string destino = ciudadDestino.Substring(index + 1, 3);

					// A fresh loader is made for each screen load; its call below blocks the
					// worker thread, not the UI thread.
					CargarItinerarios cargarItinerarios = new CargarItinerarios();

					listaItinerarios = new List<Bririvia.Objetos.Itinerarios.Itinerario>();
					// The result reaches the UI-thread lambda through the closure; no field
					// carries it.
					List<WSListaItinerarios.ObjetoItinerario> listaItinerariosWS = cargarItinerarios.cargarItinerarios(origen, destino);
				// Views may only be touched on the UI thread. Everything from the heading to
				// wiring the handlers and dismissing the dialog therefore runs inside this posted
				// action.
				RunOnUiThread(() => {
					txtRuta.Text = "Ruta: " + ciudadOrigen + " - " + ciudadDestino;

					// The lists are recreated here, right before procesarItinerarios, so its
					// per-day Add calls find empty, non-null lists.
					listaItinerariosLunes = new List<Bririvia.Objetos.Itinerarios.Itinerario>();
					listaItinerariosMartes = new List<Bririvia.Objetos.Itinerarios.Itinerario>();
					listaItinerariosMiercoles = new List<Bririvia.Objetos.Itinerarios.Itinerario>();
					listaItinerariosJueves = new List<Bririvia.Objetos.Itinerarios.Itinerario>();
					listaItinerariosViernes = new List<Bririvia.Objetos.Itinerarios.Itinerario>();
					listaItinerariosSabado = new List<Bririvia.Objetos.Itinerarios.Itinerario>();
					listaItinerariosDomingo = new List<Bririvia.Objetos.Itinerarios.Itinerario>();

					// After this call, each day's list holds one entry for every record whose flag
					// for that day is set.
					procesarItinerarios(listaItinerariosWS);

					// Picks the first day, in Monday-to-Sunday order, with at least one itinerary.
					// For example, if Monday and Tuesday are empty and Wednesday holds 2,
					// Wednesday's button is highlighted and its 2 rows are shown. Only the chosen
					// button's look changes here; the other six keep their layout default.
					if(listaItinerariosLunes.Count > 0)//fondo de boton
					{
						try{
							btnLunes.SetBackgroundResource(Resource.Drawable.boton_round_select);
							btnLunes.SetTextColor(Color.White);
						}catch(Exception ex){

						}
						//Mostrar vuelos
						mAdapter = new RecyclerAdapter (listaItinerariosLunes,rvVistaReciclada, this);
						// From this point the automatically chosen day is on screen; later taps
						// replace this adapter through the handlers below.
						rvVistaReciclada.SetAdapter (mAdapter);
					}
					else if(listaItinerariosMartes.Count > 0)//fondo de boton
					{
						try{
							btnMartes.SetBackgroundResource(Resource.Drawable.boton_round_select);
							btnMartes.SetTextColor(Color.White);
						}catch(Exception ex){

						}
						//Mostrar vuelos
						mAdapter = new RecyclerAdapter (listaItinerariosMartes,rvVistaReciclada, this);
						rvVistaReciclada.SetAdapter (mAdapter);
					}
					else if(listaItinerariosMiercoles.Count > 0)//fondo de boton
					{
						try{
							btnMiercoles.SetBackgroundResource(Resource.Drawable.boton_round_select);
							btnMiercoles.SetTextColor(Color.White);
						}catch(Exception ex){

						}
						//Mostrar vuelos
						mAdapter = new RecyclerAdapter (listaItinerariosMiercoles,rvVistaReciclada, this);
						rvVistaReciclada.SetAdapter (mAdapter);
					}
					else if(listaItinerariosJueves.Count > 0)//fondo de boton
					{
						try{
							btnJueves.SetBackgroundResource(Resource.Drawable.boton_round_select);
							btnJueves.SetTextColor(Color.White);
						}catch(Exception ex){

						}
						//Mostrar vuelos
						mAdapter = new RecyclerAdapter (listaItinerariosJueves,rvVistaReciclada, this);
						rvVistaReciclada.SetAdapter (mAdapter);
					}
					else if(listaItinerariosViernes.Count > 0)//fondo de boton
					{
						try{
							btnViernes.SetBackgroundResource(Resource.Drawable.boton_round_select);
							btnViernes.SetTextColor(Color.White);
						}catch(Exception ex){

						}
						//Mostrar vuelos
						mAdapter = new RecyclerAdapter (listaItinerariosViernes,rvVistaReciclada, this);
						rvVistaReciclada.SetAdapter (mAdapter);
					}
					else if(listaItinerariosSabado.Count > 0)//fondo de boton
					{
						try{
							btnSabado.SetBackgroundResource(Resource.Drawable.boton_round_select);
							btnSabado.SetTextColor(Color.White);
						}catch(Exception ex){

						}
						//Mostrar vuelos
						mAdapter = new RecyclerAdapter (listaItinerariosSabado,rvVistaReciclada, this);
						rvVistaReciclada.SetAdapter (mAdapter);
					}
					else if(listaItinerariosDomingo.Count > 0)//fondo de boton
					{
						try{
							btnDomingo.SetBackgroundResource(Resource.Drawable.boton_round_select);
							btnDomingo.SetTextColor(Color.White);
						}catch(Exception ex){

						}
						//Mostrar vuelos
						mAdapter = new RecyclerAdapter (listaItinerariosDomingo,rvVistaReciclada, this);
						rvVistaReciclada.SetAdapter (mAdapter);
					}
					else
					{
						// Reached only when all seven lists are empty. Each button handler uses
						// the same message adapter for an empty day.
						myAdaptadorMensaje = new RevisionReciclada("No se encontro vuelos para este dia");
						rvVistaReciclada.SetAdapter (myAdaptadorMensaje);
					}

					//Cambios de botones********************************
					btnLunes.Click += delegate {
						// All seven handlers follow the same order: set their own text white and
						// the other six to the unselected color, reset the other six backgrounds
						// to boton_round, mark their own with boton_round_select, then swap the
						// adapter. This leaves exactly one button highlighted, replacing the one
						// picked on load.
						btnLunes.SetTextColor(Color.White);
						btnMartes.SetTextColor (Color.ParseColor ("#0080FF"));
						btnMiercoles.SetTextColor (Color.ParseColor ("#0080FF"));
						btnJueves.SetTextColor (Color.ParseColor ("#0080FF"));
						btnViernes.SetTextColor (Color.ParseColor ("#0080FF"));
						btnSabado.SetTextColor (Color.ParseColor ("#0080FF"));
						btnDomingo.SetTextColor (Color.ParseColor ("#0080FF"));

						btnMartes.SetBackgroundResource(Resource.Drawable.boton_round);
						btnMiercoles.SetBackgroundResource(Resource.Drawable.boton_round);
						btnJueves.SetBackgroundResource(Resource.Drawable.boton_round);
						btnViernes.SetBackgroundResource(Resource.Drawable.boton_round);
						btnSabado.SetBackgroundResource(Resource.Drawable.boton_round);
						btnDomingo.SetBackgroundResource(Resource.Drawable.boton_round);

						// Tapping the day that is already selected repeats the whole reset and
						// builds a new adapter over the same list.
						btnLunes.SetBackgroundResource(Resource.Drawable.boton_round_select);
						// An empty day shows the message adapter instead of an adapter over an
						// empty list.
						if(listaItinerariosLunes.Count > 0)//fondo de boton
						{
							mAdapter = new RecyclerAdapter (listaItinerariosLunes,rvVistaReciclada, this);
							rvVistaReciclada.SetAdapter (mAdapter);
						}
						else
						{
							myAdaptadorMensaje = new RevisionReciclada("No se encontro vuelos para este dia");
							rvVistaReciclada.SetAdapter (myAdaptadorMensaje);
						}
					};
					// Tuesday handler, same sequence as Monday's, over listaItinerariosMartes.
					btnMartes.Click += delegate {
						btnMartes.SetTextColor(Color.White);
						btnLunes.SetTextColor (Color.ParseColor ("#0080FF"));
						btnMiercoles.SetTextColor (Color.ParseColor ("#0080FF"));
						btnJueves.SetTextColor (Color.ParseColor ("#0080FF"));
						btnViernes.SetTextColor (Color.ParseColor ("#0080FF"));
						btnSabado.SetTextColor (Color.ParseColor ("#0080FF"));
						btnDomingo.SetTextColor (Color.ParseColor ("#0080FF"));

						btnLunes.SetBackgroundResource(Resource.Drawable.boton_round);
						btnMiercoles.SetBackgroundResource(Resource.Drawable.boton_round);
						btnJueves.SetBackgroundResource(Resource.Drawable.boton_round);
						btnViernes.SetBackgroundResource(Resource.Drawable.boton_round);
						btnSabado.SetBackgroundResource(Resource.Drawable.boton_round);
						btnDomingo.SetBackgroundResource(Resource.Drawable.boton_round);


						btnMartes.SetBackgroundResource(Resource.Drawable.boton_round_select);
						// With flights, a RecyclerAdapter over Tuesday's list is built and set.
						if(listaItinerariosMartes.Count > 0)//fondo de boton
						{
							try{
								mAdapter = new RecyclerAdapter (listaItinerariosMartes,rvVistaReciclada, this);
							}catch(Exception ex){

							}
							rvVistaReciclada.SetAdapter (mAdapter);
						}
						else
						{
							myAdaptadorMensaje = new RevisionReciclada("No se encontro vuelos para este dia");
							rvVistaReciclada.SetAdapter (myAdaptadorMensaje);
						}
					};
					// Wednesday handler: same reset-then-select sequence, over
					// listaItinerariosMiercoles.
					btnMiercoles.Click += delegate {
						btnMiercoles.SetTextColor(Color.White);
						btnMartes.SetTextColor (Color.ParseColor ("#0080FF"));
						btnLunes.SetTextColor (Color.ParseColor ("#0080FF"));
						btnJueves.SetTextColor (Color.ParseColor ("#0080FF"));
						btnViernes.SetTextColor (Color.ParseColor ("#0080FF"));
						btnSabado.SetTextColor (Color.ParseColor ("#0080FF"));
						btnDomingo.SetTextColor (Color.ParseColor ("#0080FF"));

						btnLunes.SetBackgroundResource(Resource.Drawable.boton_round);
						btnMartes.SetBackgroundResource(Resource.Drawable.boton_round);
						btnJueves.SetBackgroundResource(Resource.Drawable.boton_round);
						btnViernes.SetBackgroundResource(Resource.Drawable.boton_round);
						btnSabado.SetBackgroundResource(Resource.Drawable.boton_round);
						btnDomingo.SetBackgroundResource(Resource.Drawable.boton_round);


						btnMiercoles.SetBackgroundResource(Resource.Drawable.boton_round_select);
						if(listaItinerariosMiercoles.Count > 0)//fondo de boton
						{
							mAdapter = new RecyclerAdapter (listaItinerariosMiercoles,rvVistaReciclada, this);
							rvVistaReciclada.SetAdapter (mAdapter);
						}
						else
						{
							myAdaptadorMensaje = new RevisionReciclada("No se encontro vuelos para este dia");
							rvVistaReciclada.SetAdapter (myAdaptadorMensaje);
						}
					};
					// Thursday handler: same sequence, over listaItinerariosJueves.
					btnJueves.Click += delegate {
						btnJueves.SetTextColor(Color.White);
						btnLunes.SetTextColor (Color.ParseColor ("#0080FF"));
						btnMartes.SetTextColor (Color.ParseColor ("#0080FF"));
						btnMiercoles.SetTextColor (Color.ParseColor ("#0080FF"));
						btnViernes.SetTextColor (Color.ParseColor ("#0080FF"));
						btnSabado.SetTextColor (Color.ParseColor ("#0080FF"));
						btnDomingo.SetTextColor (Color.ParseColor ("#0080FF"));

						btnLunes.SetBackgroundResource(Resource.Drawable.boton_round);
						btnMartes.SetBackgroundResource(Resource.Drawable.boton_round);
						btnMiercoles.SetBackgroundResource(Resource.Drawable.boton_round);
						btnViernes.SetBackgroundResource(Resource.Drawable.boton_round);
						btnSabado.SetBackgroundResource(Resource.Drawable.boton_round);
						btnDomingo.SetBackgroundResource(Resource.Drawable.boton_round);


						btnJueves.SetBackgroundResource(Resource.Drawable.boton_round_select);
						if(listaItinerariosJueves.Count > 0)//fondo de boton
						{
							mAdapter = new RecyclerAdapter (listaItinerariosJueves,rvVistaReciclada, this);
							rvVistaReciclada.SetAdapter (mAdapter);
						}
						else
						{
							myAdaptadorMensaje = new RevisionReciclada("No se encontro vuelos para este dia");
							rvVistaReciclada.SetAdapter (myAdaptadorMensaje);
						}
					};
					// Friday handler: same sequence, over listaItinerariosViernes.
					btnViernes.Click += delegate {
						btnViernes.SetTextColor(Color.White);
						btnLunes.SetTextColor (Color.ParseColor ("#0080FF"));
						btnMartes.SetTextColor (Color.ParseColor ("#0080FF"));
						btnMiercoles.SetTextColor (Color.ParseColor ("#0080FF"));
						btnJueves.SetTextColor (Color.ParseColor ("#0080FF"));
						btnSabado.SetTextColor (Color.ParseColor ("#0080FF"));
						btnDomingo.SetTextColor (Color.ParseColor ("#0080FF"));

						btnLunes.SetBackgroundResource(Resource.Drawable.boton_round);
						btnMartes.SetBackgroundResource(Resource.Drawable.boton_round);
						btnMiercoles.SetBackgroundResource(Resource.Drawable.boton_round);
						btnJueves.SetBackgroundResource(Resource.Drawable.boton_round);
						btnSabado.SetBackgroundResource(Resource.Drawable.boton_round);
						btnDomingo.SetBackgroundResource(Resource.Drawable.boton_round);


						btnViernes.SetBackgroundResource(Resource.Drawable.boton_round_select);
						if(listaItinerariosViernes.Count > 0)//fondo de boton
						{
							mAdapter = new RecyclerAdapter (listaItinerariosViernes,rvVistaReciclada, this);
							rvVistaReciclada.SetAdapter (mAdapter);
						}
						else
						{
							myAdaptadorMensaje = new RevisionReciclada("No se encontro vuelos para este dia");
							rvVistaReciclada.SetAdapter (myAdaptadorMensaje);
						}
					};
					// Saturday handler: same sequence, over listaItinerariosSabado.
					btnSabado.Click += delegate {
						btnSabado.SetTextColor(Color.White);
						btnLunes.SetTextColor (Color.ParseColor ("#0080FF"));
						btnMartes.SetTextColor (Color.ParseColor ("#0080FF"));
						btnMiercoles.SetTextColor (Color.ParseColor ("#0080FF"));
						btnJueves.SetTextColor (Color.ParseColor ("#0080FF"));
						btnViernes.SetTextColor (Color.ParseColor ("#0080FF"));
						btnDomingo.SetTextColor (Color.ParseColor ("#0080FF"));


						btnLunes.SetBackgroundResource(Resource.Drawable.boton_round);
						btnMartes.SetBackgroundResource(Resource.Drawable.boton_round);
						btnMiercoles.SetBackgroundResource(Resource.Drawable.boton_round);
						btnJueves.SetBackgroundResource(Resource.Drawable.boton_round);
						btnViernes.SetBackgroundResource(Resource.Drawable.boton_round);
						btnDomingo.SetBackgroundResource(Resource.Drawable.boton_round);


						btnSabado.SetBackgroundResource(Resource.Drawable.boton_round_select);
						if(listaItinerariosSabado.Count > 0)//fondo de boton
						{
							mAdapter = new RecyclerAdapter (listaItinerariosSabado,rvVistaReciclada, this);
							rvVistaReciclada.SetAdapter (mAdapter);
						}
						else
						{
							myAdaptadorMensaje = new RevisionReciclada("No se encontro vuelos para este dia");
							rvVistaReciclada.SetAdapter (myAdaptadorMensaje);
						}
					};
					// Sunday handler: same sequence, over listaItinerariosDomingo.
					btnDomingo.Click += delegate {
						btnDomingo.SetTextColor(Color.White);
						btnLunes.SetTextColor (Color.ParseColor ("#0080FF"));
						btnMartes.SetTextColor (Color.ParseColor ("#0080FF"));
						btnMiercoles.SetTextColor (Color.ParseColor ("#0080FF"));
						btnJueves.SetTextColor (Color.ParseColor ("#0080FF"));
						btnViernes.SetTextColor (Color.ParseColor ("#0080FF"));
						btnSabado.SetTextColor (Color.ParseColor ("#0080FF"));

						btnLunes.SetBackgroundResource(Resource.Drawable.boton_round);
						btnMartes.SetBackgroundResource(Resource.Drawable.boton_round);
						btnMiercoles.SetBackgroundResource(Resource.Drawable.boton_round);
						btnJueves.SetBackgroundResource(Resource.Drawable.boton_round);
						btnViernes.SetBackgroundResource(Resource.Drawable.boton_round);
						btnSabado.SetBackgroundResource(Resource.Drawable.boton_round);


						btnDomingo.SetBackgroundResource(Resource.Drawable.boton_round_select);
						// Sunday's list is the last day checked on load, so it is only shown
						// automatically when Monday to Saturday are all empty.
						if(listaItinerariosDomingo.Count > 0)//fondo de boton
						{
							mAdapter = new RecyclerAdapter (listaItinerariosDomingo,rvVistaReciclada, this);
							rvVistaReciclada.SetAdapter (mAdapter);
						}
						else
						{
							myAdaptadorMensaje = new RevisionReciclada("No se encontro vuelos para este dia");
							rvVistaReciclada.SetAdapter (myAdaptadorMensaje);
						}
					};
					//*******************************************************************************************

					//Cerrando mensaje progreso
					mensajeCarga.Dismiss();
				});
			});
			// OnCreate returns right after this while the worker waits and loads. The screen
			// content appears only when the worker's posted action runs.
			myThread.Start ();
			//***************************************  FIN    *********************************************

		}

		/// <summary>
		/// Splits service records into the seven day fields, which must already exist: a null list
		/// makes its Add throw. Records are appended in input order, so each day keeps the order
		/// the service returned. An empty input leaves all seven lists empty, and the screen then
		/// shows the no-flights message.
		/// </summary>
		public void procesarItinerarios(List<WSListaItinerarios.ObjetoItinerario> listaItinerariosWS)
		{
			// Each day is tested with its own if, not else-if. A record flagged for Monday and
			// Friday therefore yields two Itinerario objects, one in each list, differing only in
			// dia.
			foreach (ObjetoItinerario listaItinerario in listaItinerariosWS)
			{
				// Monday block. The other six blocks repeat this shape with their own flag, tag
				// and target list.
				if(listaItinerario.diasOperacion.lunes)
				{

					Bririvia.Objetos.Itinerarios.Itinerario itinerario1 = new Bririvia.Objetos.Itinerarios.Itinerario();
					// Three-letter day tag stored on each copy.
					itinerario1.dia = "LUN";

					// Origins, destinations, times, flight numbers and stops are assigned straight
					// from the record. Every day entry built from one record therefore refers to
					// the same values.
					itinerario1.listaOrigenes = listaItinerario.ListaOrigenes;
					itinerario1.listaDestinos = listaItinerario.ListaDestinos;

					itinerario1.horaSalida = listaItinerario.ListaHorasSalida;
					itinerario1.horaLlegada = listaItinerario.ListaHorasLlegada;
					itinerario1.listaNumeroVuelos = listaItinerario.listaVuelos;//LISTA DE VUELOS QUE PARTICIPAN EN EL ITINERARIO
					itinerario1.listaConexiones = listaItinerario.listaParadas;//LISTA DE PARADAS QUE PARTICIPAN EN EL ITINERARIO
					try{
						// Builds the stop-count text: 0 gives "Sin Escalas", 1 gives "1 parada", 3
						// gives "3 paradas". Count() is the LINQ extension, so any enumerable of
						// stops works.
						if(listaItinerario.listaParadas.Count() == 0)
						{
							itinerario1.conexiones = "Sin Escalas";
						}
						else if(listaItinerario.listaParadas.Count() == 1)
						{
							itinerario1.conexiones = listaItinerario.listaParadas.Count()+ " parada";
						}
						else
						{
							itinerario1.conexiones = listaItinerario.listaParadas.Count()+ " paradas";
						}
					}
					catch{

					}

					// Added only after conexiones has been set, or after the try block is left.
					listaItinerariosLunes.Add(itinerario1);
				}

				// Tuesday block, tagged "MAR", added to listaItinerariosMartes.
				if(listaItinerario.diasOperacion.martes)
				{



					Bririvia.Objetos.Itinerarios.Itinerario itinerario2 = new Bririvia.Objetos.Itinerarios.Itinerario();
					itinerario2.dia = "MAR";

					itinerario2.listaOrigenes = listaItinerario.ListaOrigenes;
					itinerario2.listaDestinos = listaItinerario.ListaDestinos;

					itinerario2.horaSalida = listaItinerario.ListaHorasSalida;
					itinerario2.horaLlegada = listaItinerario.ListaHorasLlegada;
					itinerario2.listaNumeroVuelos = listaItinerario.listaVuelos;
					itinerario2.listaConexiones = listaItinerario.listaParadas;
					try{
						// Same three-way stop text as the Monday block.
						if(listaItinerario.listaParadas.Count() == 0)
						{
							itinerario2.conexiones = "Sin Escalas";
						}
						else if(listaItinerario.listaParadas.Count() == 1)
						{
							itinerario2.conexiones = listaItinerario.listaParadas.Count()+ " parada";
						}
						else
						{
							itinerario2.conexiones = listaItinerario.listaParadas.Count()+ " paradas";
						}
					}
					catch{

					}

					listaItinerariosMartes.Add(itinerario2);
				}

				// Wednesday block, tagged "MIE", added to listaItinerariosMiercoles.
				if(listaItinerario.diasOperacion.miercoles)
				{
					Bririvia.Objetos.Itinerarios.Itinerario itinerario3 = new Bririvia.Objetos.Itinerarios.Itinerario();
					itinerario3.dia = "MIE";

					itinerario3.listaOrigenes = listaItinerario.ListaOrigenes;
					itinerario3.listaDestinos = listaItinerario.ListaDestinos;

					itinerario3.horaSalida = listaItinerario.ListaHorasSalida;
					itinerario3.horaLlegada = listaItinerario.ListaHorasLlegada;
					itinerario3.listaNumeroVuelos = listaItinerario.listaVuelos;
					itinerario3.listaConexiones = listaItinerario.listaParadas;
					try{
						if(listaItinerario.listaParadas.Count() == 0)
						{
							itinerario3.conexiones = "Sin Escalas";
						}
						else if(listaItinerario.listaParadas.Count() == 1)
						{
							itinerario3.conexiones = listaItinerario.listaParadas.Count()+ " parada";
						}
						else
						{
							itinerario3.conexiones = listaItinerario.listaParadas.Count()+ " paradas";
						}
					}
					catch{

					}

					listaItinerariosMiercoles.Add(itinerario3);
				}

				// Thursday block, tagged "JUE", added to listaItinerariosJueves.
				if(listaItinerario.diasOperacion.jueves)
				{
					Bririvia.Objetos.Itinerarios.Itinerario itinerario4 = new Bririvia.Objetos.Itinerarios.Itinerario();
					itinerario4.dia = "JUE";

					itinerario4.listaOrigenes = listaItinerario.ListaOrigenes;
					itinerario4.listaDestinos = listaItinerario.ListaDestinos;

					itinerario4.horaSalida = listaItinerario.ListaHorasSalida;
					itinerario4.horaLlegada = listaItinerario.ListaHorasLlegada;
					itinerario4.listaNumeroVuelos = listaItinerario.listaVuelos;
					itinerario4.listaConexiones = listaItinerario.listaParadas;
					try{
						if(listaItinerario.listaParadas.Count() == 0)
						{
							itinerario4.conexiones = "Sin Escalas";
						}
						else if(listaItinerario.listaParadas.Count() == 1)
						{
							itinerario4.conexiones = listaItinerario.listaParadas.Count()+ " parada";
						}
						else
						{
							itinerario4.conexiones = listaItinerario.listaParadas.Count()+ " paradas";
						}
					}
					catch{

					}

					listaItinerariosJueves.Add(itinerario4);
				}


				// Friday block, tagged "VIE", added to listaItinerariosViernes.
				if(listaItinerario.diasOperacion.viernes)
				{
					Bririvia.Objetos.Itinerarios.Itinerario itinerario5 = new Bririvia.Objetos.Itinerarios.Itinerario();
					itinerario5.dia = "VIE";

					itinerario5.listaOrigenes = listaItinerario.ListaOrigenes;
					itinerario5.listaDestinos = listaItinerario.ListaDestinos;

					itinerario5.horaSalida = listaItinerario.ListaHorasSalida;
					itinerario5.horaLlegada = listaItinerario.ListaHorasLlegada;
					itinerario5.listaNumeroVuelos = listaItinerario.listaVuelos;
					itinerario5.listaConexiones = listaItinerario.listaParadas;
					try{
						if(listaItinerario.listaParadas.Count() == 0)
						{
							itinerario5.conexiones = "Sin Escalas";
						}
						else if(listaItinerario.listaParadas.Count() == 1)
						{
							itinerario5.conexiones = listaItinerario.listaParadas.Count()+ " parada";
						}
						else
						{
							itinerario5.conexiones = listaItinerario.listaParadas.Count()+ " paradas";
						}
					}
					catch{

					}

					listaItinerariosViernes.Add(itinerario5);
				}

				// Saturday block, tagged "SAB", added to listaItinerariosSabado.
				if(listaItinerario.diasOperacion.sabado)
				{

					Bririvia.Objetos.Itinerarios.Itinerario itinerario6 = new Bririvia.Objetos.Itinerarios.Itinerario();
					itinerario6.dia = "SAB";

					itinerario6.listaOrigenes = listaItinerario.ListaOrigenes;
					itinerario6.listaDestinos = listaItinerario.ListaDestinos;
					itinerario6.horaSalida = listaItinerario.ListaHorasSalida;
					itinerario6.horaLlegada = listaItinerario.ListaHorasLlegada;
					itinerario6.listaNumeroVuelos = listaItinerario.listaVuelos;
					itinerario6.listaConexiones = listaItinerario.listaParadas;


					try{
						if(listaItinerario.listaParadas.Count() == 0)
						{
							itinerario6.conexiones = "Sin Escalas";
						}
						else if(listaItinerario.listaParadas.Count() == 1)
						{
							itinerario6.conexiones = listaItinerario.listaParadas.Count()+ " parada";
						}
						else
						{
							itinerario6.conexiones = listaItinerario.listaParadas.Count()+ " paradas";
						}
					}
					catch{

					}

					listaItinerariosSabado.Add(itinerario6);
				}

				// Sunday block, tagged "DOM", added to listaItinerariosDomingo.
				if(listaItinerario.diasOperacion.domingo)
				{

					Bririvia.Objetos.Itinerarios.Itinerario itinerario7 = new Bririvia.Objetos.Itinerarios.Itinerario();
					itinerario7.dia = "DOM";

					itinerario7.listaOrigenes = listaItinerario.ListaOrigenes;
					itinerario7.listaDestinos = listaItinerario.ListaDestinos;

					itinerario7.horaSalida = listaItinerario.ListaHorasSalida;
					itinerario7.horaLlegada = listaItinerario.ListaHorasLlegada;
					itinerario7.listaNumeroVuelos = listaItinerario.listaVuelos;
					itinerario7.listaConexiones = listaItinerario.listaParadas;
					try{
						if(listaItinerario.listaParadas.Count() == 0)
						{
							itinerario7.conexiones = "Sin Escalas";
						}
						else if(listaItinerario.listaParadas.Count() == 1)
						{
							itinerario7.conexiones = listaItinerario.listaParadas.Count()+ " parada";
						}
						else
						{
							itinerario7.conexiones = listaItinerario.listaParadas.Count()+ " paradas";
						}
					}
					catch{

					}
					// A record with all seven flags false adds nothing to any list.
					listaItinerariosDomingo.Add(itinerario7);
				}
			}
		}

		/// <summary>
		/// Maps the tapped view to its adapter position with GetChildAdapterPosition, then indexes
		/// listaItinerarios with that position.
		/// </summary>
		private void CAdapter_ItemClick(object sender, EventArgs e)
		{
			int pos = rvVistaReciclada.GetChildAdapterPosition((View)sender);
			var post = listaItinerarios[pos];
		}

		/// <summary>
		/// Builds six menu entries from the shared Constantes list after removing this screen's own
		/// entry. The labels are read by index 0 to 5, so the list must hold at least six entries
		/// after the removal. The item IDs 0 to 5 given here are the values OnOptionsItemSelected
		/// switches on.
		/// </summary>
		public override bool OnCreateOptionsMenu(IMenu menu)
		{
			Constantes constantes = new Constantes ();
			var opcionesMenu = constantes.obtenerMenu ();
			// Entries after the removed one move up one index, so the labels at 0 to 5 depend on
			// where this entry sat.
			opcionesMenu.Remove ("Consulta de Itienraios");

			// Each Add sets group 0, item ID and order to the same number, keeping display order
			// equal to list order.
			menu.Add (0, 0, 0, opcionesMenu [0]).SetIcon (Android.Resource.Drawable.IcDialogEmail);
			menu.Add (0, 1, 1, opcionesMenu [1]).SetIcon (Resource.Drawable.ic_action_search);
			menu.Add (0, 2, 2, opcionesMenu [2]).SetIcon (Android.Resource.Drawable.IcDialogMap);
			menu.Add (0, 3, 3, opcionesMenu [3]).SetIcon (Android.Resource.Drawable.IcDialogInfo);
			menu.Add (0, 4, 4, opcionesMenu [4]).SetIcon (Android.Resource.Drawable.IcMenuCamera);
			menu.Add (0, 5, 5, opcionesMenu [5]).SetIcon (Android.Resource.Drawable.IcInputAdd);

			return true;
		}
		
		/// <summary>
		/// Returns true for every item, including IDs outside 0 to 5 that match no case.
		/// </summary>
		public override bool OnOptionsItemSelected(IMenuItem item)
		{
			switch (item.ItemId) 
			{
			// Opens MainActivity. This activity is not finished, so it stays on the back stack.
			case 0:
				var inicio = new Intent(this, typeof(MainActivity));
				StartActivity(inicio);
				break;
			// Items 1, 2, 4 and 5 hand a fixed web address to whatever app handles ActionView;
			// items 1 and 2 open the same address.
			case 1:
				var uri =  Android.Net.Uri.Parse("https://www.aerolinea.example");
				var intent = new Intent(Intent.ActionView, uri);
				StartActivity(intent);
				break;
			case 2:
				var uri2 =  Android.Net.Uri.Parse("https://www.aerolinea.example");
				var intent2 = new Intent(Intent.ActionView, uri2);
				StartActivity(intent2);
				break;
			// Opens the SeleccionOpcion activity on top of this one.
			case 3:
				var seleccionOpcion = new Intent(this, typeof(SeleccionOpcion));
				StartActivity(seleccionOpcion);	
				break;
			case 4:
				var uri4 =  Android.Net.Uri.Parse("http://servicioalcliente.aerolinea.example/seguimientocaso/");
				var intent4 = new Intent(Intent.ActionView, uri4);
				StartActivity(intent4);
				break;
			case 5:
				var uri5 =  Android.Net.Uri.Parse("http://www.programamillas.example/eqmillasw/home.seam");
				var intent5 = new Intent(Intent.ActionView, uri5);
				StartActivity(intent5);
				break;
			}
			return true;
		}
	}
}
