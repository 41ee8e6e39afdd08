using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;

namespace AntGP
{
    /// <summary>
    /// Main Map class, handles all I/O and data elements for the map
    /// It is not responisble for colonies, ants, or running the simulation
    /// </summary>
    public class Map
    {
        #region fields
        /// <summary>
        /// A new Point is built on every read, so it compares by value and cannot be mutated by a
        /// caller; -1,-1 is never a valid cell.
        /// </summary>
        static public Point NullPoint { get { return new Point(-1, -1); } }

        private MapItem.Item[,] mapItems;
        private Size mapSize;
        private int[,] pheromones;
        /// <summary>
        /// Only one nest is tracked, and AddItem keeps this in step with the grid, so it is
        /// NullPoint whenever the grid holds no nest.
        /// </summary>
        private Point nestLocation = NullPoint;
        private AllFood food = new AllFood();
        private Icons icons = new Icons();

        #endregion

        #region constructors

        /// <summary>
        /// The default map is 40 by 40, the same size the canned maps use.
        /// </summary>
        public Map() { 
            mapSize = new Size(40, 40);
            mapItems = new MapItem.Item[mapSize.Width, mapSize.Height];
            pheromones = new int[mapSize.Width, mapSize.Height];
            ClearMap();
        }

        public Map(Size size) {
            mapSize = size;
            mapItems = new MapItem.Item[mapSize.Width, mapSize.Height];
            pheromones = new int[mapSize.Width, mapSize.Height];
            ClearMap();
        }

        /// <summary>
        /// Items are copied cell by cell through AddItem so the food list and nest location are
        /// rebuilt for this map rather than shared with the source; pheromones start at zero.
        /// </summary>
        public Map(Map map) {
            mapSize = map.mapSize;
            mapItems = new MapItem.Item[mapSize.Width, mapSize.Height];
            pheromones = new int[mapSize.Width, mapSize.Height];
            for (int x = 0; x < mapSize.Width; x++) {
                for (int y = 0; y < mapSize.Height; y++) {
                    AddItem(x, y, map.mapItems[x, y]);
                }
            }
            ClearPheromones();
        }

        /// <summary>
        /// OpenMapFile sizes and fills every array, so nothing else needs allocating here.
        /// </summary>
        public Map(string fileName) {
            OpenMapFile(fileName);
            ClearPheromones();
        }

        /// <summary>
        /// LoadCannedMap resets the size and arrays itself, pheromones included.
        /// </summary>
        public Map(CannedMaps cannedMap) {
            LoadCannedMap(cannedMap);
        }

        #endregion

        #region properties

        /// <summary>
        /// Returns this maps dimensions
        /// </summary>
        public Size MapSize { get { return mapSize; } }

        /// <summary>
        /// Returns the location of the nest.  Since there may be no nest, this may return a Null Point object
        /// </summary>
        public Point NestLocation { get { return nestLocation; } }

        /// <summary>
        /// Returns whether all the food on the map has been collected
        /// </summary>
        /// <returns></returns>
        public bool IsAllFoodCollected() { return food.IsAllFoodCollected(); }

        /// <summary>
        /// Returns the number of food items not collected
        /// </summary>
        /// <returns></returns>
        public int FoodNotCollected() { return food.FoodNotCollected(); }

        /// <summary>
        /// Returns the number of food items never located by any ant
        /// </summary>
        /// <returns></returns>
        public int FoodNotLocated() { return food.FoodNotLocated(); }

        /// <summary>
        /// Return the amount of water remaining on the map
        /// </summary>
        /// <returns></returns>
        public int WaterRemaining() {
            // Only open water counts; squares turned into DeadAnt or LeafOnWater no longer add to
            // the total.
            int r = 0;

            for (int x = 0; x < mapSize.Width; x++) {
                for (int y = 0; y < mapSize.Height; y++) {
                    if (mapItems[x, y] == MapItem.Item.Water)
                        r++;
                }
            }

            return r;
        }

        /// <summary>
        /// Resets the food for each new turn
        /// </summary>
        public void ResetFoodForNewTurn() { food.ResetFoodForNewTurn(); }

        #endregion

        /// <summary>
        /// Gets the MapItem at the point designated
        /// </summary>
        /// <param name="location"></param>
        /// <returns></returns>
        public MapItem.Item ItemAtLocation(Point location) { return mapItems[location.X, location.Y]; }

        /// <summary>
        /// Get the Food object at the location designated
        /// </summary>
        /// <param name="location"></param>
        /// <returns></returns>
        public Food FoodAtLocation(Point location) {
            // Food that is collected, or already has as many lifters as its weight, is passed
            // over, so an ant only finds food it can still help lift.
            foreach (Food f in food) {
                if (f.Location == location && !f.HasBeenCollected && f.AntsLifting.Count<f.Weight) {
                    return f;
                }
            }

            return null;
        }

        #region opening and building maps

        /// <summary>
        /// Any character not listed, including '\r' from Windows line endings, becomes an empty
        /// square.
        /// </summary>
        static private MapItem.Item GetMapItem(char c) {
            switch (c) {
                    case ' ':
                    return MapItem.Item.Nothing;

                case 'O':
                    return MapItem.Item.Obstacle;

                case 'W':
                    return MapItem.Item.Water; 

                case 'N':
                    return MapItem.Item.Nest;

                case 'T':
                    return MapItem.Item.Tree;

                case '1':
                    return MapItem.Item.Food1;

                case '2':
                    return MapItem.Item.Food2;

                case '3':
                    return MapItem.Item.Food3;

                case '4':
                    return MapItem.Item.Food4;

                case '5':
                    return MapItem.Item.Food5;

                case '6':
                    return MapItem.Item.Food6;

                case '7':
                    return MapItem.Item.Food7;

                case '8':
                    return MapItem.Item.Food8;

                case '9':
                    return MapItem.Item.Food9;

                default:
                    return MapItem.Item.Nothing;
            }
        }

        /// <summary>
        /// Opens a map file and allocates resources.  We do this in 3 steps:
        /// 1. Read in the file data, and count the rows and columns
        /// 2. Create our data structures for the size
        /// 3. Loop through the file data again and fill the structures in
        /// </summary>
        /// <param name="fileName"></param>
        public void OpenMapFile(string fileName) {
            // read in file
            StreamReader sr = new StreamReader(fileName);
            // The whole file is read before sizing, since width and height are only known after
            // every line is seen.
            string allData = sr.ReadToEnd();
            sr.Close();

            // split the map into lines
            string[] lines = allData.Split(new char[] { '\n' });

            // process the map to figure out width and height
            int mapHeight = lines.Length;
            // Width is the longest line, so shorter lines leave their remaining cells as the enum
            // default, Nothing.
            int mapWidth = 0;
            // A trailing '\r' counts toward a line's length, so files with CRLF endings come out
            // one column wider.
            foreach (string s in lines) {
                if (s.Length > mapWidth)
                    mapWidth = s.Length;
            }

            // init vars
            mapSize = new Size(mapWidth, mapHeight);
            mapItems = new MapItem.Item[mapWidth, mapHeight];
            pheromones = new int[mapSize.Width, mapSize.Height];
            // The nest and the food list are reset before filling, since AddItem would otherwise
            // clear a nest cell from the old map at the same coordinates, and old food would stay.
            nestLocation = Map.NullPoint;
            food.Clear();

            // populate items
            int row = 0;
            foreach (string s in lines) {
                int col = 0;
                foreach (char c in s) {
                    AddItem(col, row, GetMapItem(c));

                    col++;
                }

                row++;
            }
        }

        #endregion

        #region modification methods

        /// <summary>
        /// Use this method to add or replace a MapItem to the map
        /// </summary>
        /// <param name="col"></param>
        /// <param name="row"></param>
        /// <param name="item"></param>
        public void AddItem(int col, int row, MapItem.Item item) {
            // Out of range coordinates are ignored without an error, so callers may paint past the
            // edges.
            if (col < 0 || row < 0 || col >= mapSize.Width || row >= mapSize.Height)
                return;

            // The food entry for this cell is dropped first so replacing or repainting food never
            // leaves a stale or duplicate entry.
            if (MapItem.IsFood(mapItems[col, row])) { //remove unavailable food from the list
                food.Remove(new Point(col, row));
            }
            
            // Clearing the old nest first keeps nestLocation from pointing at a cell that no
            // longer holds the nest.
            if (mapItems[col, row] == MapItem.Item.Nest) { // remove the nest location
                nestLocation = Map.NullPoint;
            }

            mapItems[col, row] = item;

            if (MapItem.IsFood(item)) { // add food to the list
                food.Add(new Food(new Point(col, row), item));
            }

            // Only one nest may exist; adding a second wipes the first from the grid before
            // recording the new one.
            if (item == MapItem.Item.Nest) { // note the nest locations
                if (nestLocation != Map.NullPoint) {
                    // clear the existing nest jic the user is randomly painting over it or something
                    mapItems[nestLocation.X, nestLocation.Y] = MapItem.Item.Nothing;
                }

                nestLocation = new Point(col, row);
            }
        }

        // overloaded method for easier calling
        public void AddItem(Point point, MapItem.Item item) {
            AddItem(point.X, point.Y, item);
        }

        #endregion

        #region item modification methods
        
        /// <summary>
        /// Only plain water changes; any other square, including a leaf on water, is left as it is.
        /// </summary>
        public void ReplaceWaterWithDeadAnt(Point point) {
            if (ItemAtLocation(point) == MapItem.Item.Water)
                mapItems[point.X, point.Y] = MapItem.Item.DeadAnt;
        }

        public void ReplaceWaterWithLeaf(Point point) {
            if (ItemAtLocation(point) == MapItem.Item.Water)
                mapItems[point.X, point.Y] = MapItem.Item.LeafOnWater;
        }

        /// <summary>
        /// The square goes back to whatever lay under the food, and the food gets NullPoint as its
        /// location while carried.
        /// </summary>
        public void PickUpFood(Point point, Food food) {
            mapItems[point.X, point.Y] = food.ItemUnderFood;
            food.Location = NullPoint;
        }

        /// <summary>
        /// A null food does nothing. Dropped on the nest it counts as collected but is not placed
        /// on the grid.
        /// </summary>
        public void DropFood(Point point, Food food) {
            MapItem.Item item = ItemAtLocation(point);

            if (food != null) {
                if (item == MapItem.Item.Nest)
                    food.HasBeenCollected = true;

                // Food lands only on empty ground or a dead ant bridge; anywhere else it stays
                // with the caller and off the map.
                if (item == MapItem.Item.Nothing || item == MapItem.Item.DeadAnt) {
                    food.ItemUnderFood = item;
                    food.Location = point;
                    mapItems[point.X, point.Y] = food.FoodMapItem;
                }
            }
        }

        public void PickUpLeaf(Point point) {
            if (ItemAtLocation(point) == MapItem.Item.Leaf)
                mapItems[point.X, point.Y] = MapItem.Item.Nothing;
        }

        /// <summary>
        /// A leaf dropped on water makes a crossable LeafOnWater square; on any other occupied
        /// square nothing changes.
        /// </summary>
        public void DropLeaf(Point point) {
            MapItem.Item item = ItemAtLocation(point);

            if (item == MapItem.Item.Nothing)
                mapItems[point.X, point.Y] = MapItem.Item.Leaf;
            else if (item == MapItem.Item.Water)
                mapItems[point.X, point.Y] = MapItem.Item.LeafOnWater;
        }

        #endregion

        #region clear methods

        /// <summary>
        /// Removes all objects from the map and sets them to clear
        /// </summary>
        public void ClearMap() {
            // Pheromones are reset together with items so a cleared map starts with no trail.
            for (int x = 0; x < mapSize.Width; x++) {
                for (int y = 0; y < mapSize.Height; y++) {
                    mapItems[x, y] = MapItem.Item.Nothing;
                    pheromones[x, y] = 0;
                }
            }

            nestLocation = Map.NullPoint;

            food.Clear();
        }

        /// <summary>
        /// Removes all pheromones from the map
        /// </summary>
        public void ClearPheromones() {
            for (int x = 0; x < mapSize.Width; x++) {
                for (int y = 0; y < mapSize.Height; y++) {
                    pheromones[x, y] = 0;
                }
            }
        }

        #endregion

        #region pheromone methods

        /// <summary>
        /// Disperse the pheromones across the point and to the adjacent squares.
        /// The origin keeps (100 - pheromoneSpreadPercent)%, each adjacent square gets a quarter of the spread percent
        /// </summary>
        /// <param name="pheromoneSpreadPercent"></param>
        public void SpreadPheromones(int pheromoneSpreadPercent) {
            // Spreading writes into a fresh grid so amounts already moved this step are not spread
            // again in the same pass.
            int[,] newPheromones = new int[mapSize.Width, mapSize.Height];

            for (int x = 0; x < mapSize.Width; x++) {
                for (int y = 0; y < mapSize.Height; y++) {
                    newPheromones[x, y] = 0;
                }
            }

            int a;
            for (int x = 0; x < mapSize.Width; x++) {
                for (int y = 0; y < mapSize.Height; y++) {
                    a = pheromones[x, y];

                    if (a > 0) {
                        // Integer division truncates, so pheromone is lost each step; with a=10
                        // and 30 percent the cell keeps 7 and each neighbour gets 10*30/400 = 0,
                        // so 3 units vanish.
                        newPheromones[x, y] += a * (100 - pheromoneSpreadPercent) / 100;

                        // Shares that would fall off an edge are not added anywhere, so border
                        // cells lose pheromone faster.
                        if (y > 0)
                            newPheromones[x, y - 1] += a * pheromoneSpreadPercent / 400;

                        if (y < mapSize.Height - 1)
                            newPheromones[x, y + 1] += a * pheromoneSpreadPercent / 400;

                        if (x > 0)
                            newPheromones[x - 1, y] += a * pheromoneSpreadPercent / 400;

                        if (x < mapSize.Width - 1)
                            newPheromones[x + 1, y] += a * pheromoneSpreadPercent / 400;
                    }
                }
            }

            for (int x = 0; x < mapSize.Width; x++) {
                for (int y = 0; y < mapSize.Height; y++) {
                    pheromones[x, y] = newPheromones[x, y];
                }
            }
        }

        /// <summary>
        /// Incrememnt the pheromones at the location
        /// </summary>
        /// <param name="location"></param>
        /// <param name="pheromoneStrength"></param>
        public void AddPheromone(Point location, int pheromoneStrength) { pheromones[location.X, location.Y] += pheromoneStrength; }

        /// <summary>
        /// Returns the pheromones strength at a point
        /// </summary>
        /// <param name="location"></param>
        /// <returns></returns>
        public int PheromoneStrength(Point location) { return pheromones[location.X, location.Y]; }

        /// <summary>
        /// Returns the pheromones strength in the direction relative to the point
        /// </summary>
        /// <param name="location"></param>
        /// <param name="direction"></param>
        /// <returns></returns>
        public int PheromoneStrength(Point location, Compass.CompassDirection direction) {
            // AdjacentLocation returns NullPoint off the map, which reads as no pheromone.
            Point pointToCheck = Compass.AdjacentLocation(location, mapSize, direction);

            if (pointToCheck == Map.NullPoint)
                return 0;

            return PheromoneStrength(pointToCheck);
        }

        #endregion

        #region canned maps

        /// <summary>
        /// Adds a rectangular region to the map.  If there are existing locations those will be removed
        /// </summary>
        /// <param name="startCol"></param>
        /// <param name="startRow"></param>
        /// <param name="endCol"></param>
        /// <param name="endRow"></param>
        /// <param name="item"></param>
        private void AddPile(int startCol, int startRow, int endCol, int endRow, MapItem.Item item) {
            // Unlike AddItem, piles must fit entirely within the map or an ArgumentException is
            // thrown.
            if (startCol < 0 || startRow < 0 || startCol >= mapSize.Width || startRow >= mapSize.Height)
                throw new ArgumentException("Start Location is not within map");

            if (endCol < 0 || endRow < 0 || endCol >= mapSize.Width || endRow >= mapSize.Height)
                throw new ArgumentException("End Location is not within map");

            // Both corners are inclusive, so 24,10 to 26,11 fills 3 by 2 = 6 cells.
            if (startCol > endCol || startRow > endRow)
                throw new ArgumentException("Start and End Locations are reversed");

            for (int x = startCol; x <= endCol; x++) {
                for (int y = startRow; y <= endRow; y++) {
                    AddItem(x, y, item);
                }
            }
        }

        /// <summary>
        /// Adds a diagonal line to the map
        /// </summary>
        /// <param name="startCol"></param>
        /// <param name="startRow"></param>
        /// <param name="endCol"></param>
        /// <param name="endRow"></param>
        /// <param name="item"></param>
        /// <param name="lineWidth"></param>
        private void AddLine(int startCol, int startRow, int endCol, int endRow, MapItem.Item item, int lineWidth) {
            if (startCol < 0 || startRow < 0 || startCol >= mapSize.Width || startRow >= mapSize.Height)
                throw new ArgumentException("Start Location is not within map");

            if (endCol < 0 || endRow < 0 || endCol >= mapSize.Width || endRow >= mapSize.Height)
                throw new ArgumentException("End Location is not within map");

            // Rows run from start to end inclusive, hence the +1; a line from row 39 to row 0
            // spans 40 rows.
            int height = endRow - startRow;
            int heightAbs = Math.Abs(height) + 1;
            double xDiff = 0;

            int heightSigned = System.Math.Sign(height);

            int width = endCol - startCol;
            int widthAbs = Math.Abs(width) + 1;
            int widthSigned = System.Math.Sign(width);

            // Rows per column step; 40 rows over 40 columns gives 1.0, a single cell per column.
            xDiff = (double)heightAbs / widthAbs;

            for (int z = 0; z < lineWidth; z++) {
                for (int x = 0; x < widthAbs; x++) {
                    // When the line is taller than it is wide, several rows are filled per column
                    // so no vertical gaps are left.
                    for (int y = 0; y < xDiff; y++) {
                        int newX = startCol + (x * widthSigned);
                        // Rows move toward endRow by heightSigned, so lines can run upward as well
                        // as downward.
                        int newY = startRow + (int)Math.Floor(x * xDiff + y) * heightSigned;

                        // Later passes of a thick line are shifted, so cells that fall outside the
                        // map are skipped instead of throwing.
                        if (newX >= 0 && newY >= 0 && newX < mapSize.Width && newY < mapSize.Height)
                            AddItem(newX, newY, item);
                    }
                }

                // Each extra pass is shifted across the line's longer direction: sideways for
                // steep lines, down for flat ones, making the line lineWidth cells thick.
                if (Math.Abs(startCol - endCol) < Math.Abs(startRow - endRow)) {
                    startCol++;
                    endCol++;
                } else {
                    startRow++;
                    endRow++;
                }
            }
        }

        // determines which map to load
        public enum CannedMaps { ThreeFood1Piles, SixDifferentWeightFoodPiles, SevenFood6Pieces, TenFood9Pieces,
            OneFood1PileWithRiver, ThreeFood1PileWithRiverAndTree, SixFood5WithWallAndRiver};

        /// <summary>
        /// Loads a built in map, and will reinit the map object with the size.
        /// Pheromones are cleared by this call
        /// </summary>
        /// <param name="mapType"></param>
        public void LoadCannedMap(CannedMaps mapType) {
            // Every canned map is 40 by 40, so all coordinates below must stay under 40 or AddPile
            // and AddLine throw.
            mapSize = new Size(40, 40);
            mapItems = new MapItem.Item[mapSize.Width, mapSize.Height];
            pheromones = new int[mapSize.Width, mapSize.Height];
            ClearMap();

            switch (mapType) {
                // 3 food piles of weight 1
                case CannedMaps.ThreeFood1Piles:
                    AddItem(5, 5, MapItem.Item.Nest);

                    AddPile(24, 10, 26, 11, MapItem.Item.Food1);
                    AddPile(25, 19, 28, 22, MapItem.Item.Food1);
                    AddPile(7, 30, 9, 31, MapItem.Item.Food1);

                    break;

                // 6 food items of different weights
                case CannedMaps.SixDifferentWeightFoodPiles:
                    AddItem(5, 5, MapItem.Item.Nest);

                    AddPile(20, 2, 21, 2, MapItem.Item.Food3);
                    AddPile(27, 13, 28, 13, MapItem.Item.Food1);
                    AddItem(27, 23, MapItem.Item.Food6);
                    AddItem(10, 32, MapItem.Item.Food3);

                    break;

                // 7 single pieces of food 6 points each, plus nest in middle of map
                case CannedMaps.SevenFood6Pieces:
                    AddItem(10, 15, MapItem.Item.Nest);
                    AddItem(2, 3, MapItem.Item.Food6);
                    AddItem(21, 3, MapItem.Item.Food6);
                    AddItem(25, 13, MapItem.Item.Food6);
                    AddItem(2, 24, MapItem.Item.Food6);
                    AddItem(25, 25, MapItem.Item.Food6);
                    AddItem(10, 30, MapItem.Item.Food6);
                    AddItem(24, 34, MapItem.Item.Food6);

                    break;

                // 10 pieces of food weighting 9 points each, plus nest
                case CannedMaps.TenFood9Pieces:
                    AddItem(20, 20, MapItem.Item.Nest);
                    AddItem(28, 5, MapItem.Item.Food9);
                    AddItem(3, 8, MapItem.Item.Food9);
                    AddItem(15, 8, MapItem.Item.Food9);
                    AddItem(7, 12, MapItem.Item.Food9);
                    AddItem(25, 12, MapItem.Item.Food9);
                    AddItem(3, 25, MapItem.Item.Food9);
                    AddItem(24, 26, MapItem.Item.Food9);
                    AddItem(31, 27, MapItem.Item.Food9);
                    AddItem(8, 28, MapItem.Item.Food9);
                    AddItem(23, 37, MapItem.Item.Food9);

                    break;

                // 1 food item in pile, path alongside river strait across map
                case CannedMaps.OneFood1PileWithRiver:
                    AddItem(5, 5, MapItem.Item.Nest);
                    // Two cell wide water from the bottom left to the top right corner, with the
                    // nest and food on opposite sides.
                    AddLine(0, 39, 39, 0, MapItem.Item.Water, 2);
                    AddPile(27, 24, 30, 27, MapItem.Item.Food1);

                    break;

                // 3 food items in piles off path by river 
                // leaves on trees for other ants to pickup and use as footholds
                case CannedMaps.ThreeFood1PileWithRiverAndTree:
                    AddItem(5, 5, MapItem.Item.Nest);
                    AddLine(0, 39, 39, 0, MapItem.Item.Water, 2);
                    AddPile(27, 24, 30, 27, MapItem.Item.Food1);
                    AddPile(25, 3, 27, 5, MapItem.Item.Food1);
                    AddPile(3, 25, 5, 27, MapItem.Item.Food1);
                    AddItem(15, 20, MapItem.Item.Tree);
                    AddItem(20, 25, MapItem.Item.Tree);

                    break;

                // 6 food items, wall to impede ants, river to bridge along
                case CannedMaps.SixFood5WithWallAndRiver:
                    AddItem(5, 5, MapItem.Item.Nest);
                    AddLine(22, 16, 39, 16, MapItem.Item.Obstacle, 2);
                    // This river runs off the map on its second pass, which AddLine allows because
                    // it only checks the start and end points.
                    AddLine(0, 37, 32, 5, MapItem.Item.Water, 2);
                    AddItem(34, 3, MapItem.Item.Food9);
                    AddItem(12, 12, MapItem.Item.Food9);
                    AddItem(35, 12, MapItem.Item.Food9);
                    AddItem(3, 20, MapItem.Item.Food9);
                    AddItem(35, 23, MapItem.Item.Food9);
                    AddItem(25, 31, MapItem.Item.Food9);

                    break;
            } // switch
        }

        #endregion

        #region render maps
        /// <summary>
        /// Draws the pheromones of the map as an image, darker squares hold stronger pheromones
        /// </summary>
        /// <param name="imageSize"></param>
        /// <returns></returns>
        private Image DrawPheromones(Size imageSize) {
            Image imgMap = new Bitmap(imageSize.Width, imageSize.Height);
            Graphics gMap = Graphics.FromImage(imgMap);

            // Integer cell sizes; any remainder of the image is left as white border on the right
            // and bottom.
            Size resize = new Size(imageSize.Width / mapSize.Width, imageSize.Height / mapSize.Height);

            int c;

            gMap.FillRectangle(Brushes.White, 0, 0, imageSize.Width, imageSize.Height);

            for (int x = 0; x < mapSize.Width; x++) {
                for (int y = 0; y < mapSize.Height; y++) {
                    // 5000 pheromone units or more shows as full black; 2500 gives c=128, a mid
                    // grey.
                    c = (int)(256 * ((double)pheromones[x, y] / 5000));
                    if (c > 255)
                        c = 255;

                    // Any nonzero pheromone is drawn at least faintly so weak trails stay visible.
                    if (c <= 5 && pheromones[x, y] > 0)
                        c = 5;

                    c = 255 - c;

                    // A brush is created per cell and disposed right away to avoid running out of
                    // GDI handles.
                    using (Brush brush = new SolidBrush(Color.FromArgb(c, c, c))) {
                        gMap.FillRectangle(brush, resize.Width * x, resize.Height * y, resize.Width, resize.Height);
                    }
                }
            }

            gMap.Dispose();
            return imgMap;
        }


        // draws the pheromones and the map items
        public Image DrawMap(Size imageSize) {
            Image imgMap = DrawPheromones(imageSize);
            Graphics gMap = Graphics.FromImage(imgMap);

            Size resize = new Size(imageSize.Width / mapSize.Width, imageSize.Height / mapSize.Height);
            // Floating cell sizes spread items over the whole image, while the pheromone cells use
            // whole pixels, so the two can drift apart on sizes that do not divide evenly.
            SizeF resizef = new SizeF((float)imageSize.Width / mapSize.Width, (float)imageSize.Height / mapSize.Height);

            Image imgItem;
            Food foodItem;

            for (int x = 0; x < mapSize.Width; x++) {
                for (int y = 0; y < mapSize.Height; y++) {
                    foodItem = FoodAtLocation(new Point(x, y));
                    // What lies under food, such as a dead ant, is drawn first so the food icon
                    // sits on top of it.
                    if (foodItem != null && foodItem.ItemUnderFood!=MapItem.Item.Nothing) {
                        imgItem = icons.GetIcon(foodItem.ItemUnderFood, resize);
                        gMap.DrawImage(imgItem, resizef.Width * x, resizef.Height * y);
                        imgItem.Dispose();
                    }

                    if (mapItems[x, y] != MapItem.Item.Nothing) {
                        imgItem = icons.GetIcon(mapItems[x, y], resize);
                        gMap.DrawImage(imgItem, resizef.Width * x, resizef.Height * y);
                        imgItem.Dispose();
                    }
                }
            }

            gMap.Dispose();
            return imgMap;
        }



        // overloaded - draws map plus ants
        public Image DrawMap(Size imageSize, Colony ants) {
            Image imgMap = DrawMap(imageSize);
            Graphics gMap = Graphics.FromImage(imgMap);

            Size resize = new Size(imageSize.Width / mapSize.Width, imageSize.Height / mapSize.Height);

            Image imgItem;
            MapItem.Item itmAnt;

            foreach (Ant ant in ants) {
                itmAnt = MapItem.Item.Ant;
                // A leaf takes priority over food when choosing the icon.
                if (ant.FoodCarried != null)
                    itmAnt = MapItem.Item.AntWithFood;

                if (ant.CarryingLeaf)
                    itmAnt = MapItem.Item.AntWithLeaf;

                // Dead ants are not drawn here; a dead ant on water shows through the map's
                // DeadAnt item instead.
                if (ant.IsAlive) {
                    imgItem = icons.GetIcon(itmAnt, resize);

                    // rotate the image, we don't support any other directions
                    switch (ant.Direction) {
                        case Compass.CompassDirection.East:
                            imgItem.RotateFlip(RotateFlipType.Rotate90FlipNone);
                            break;
                        case Compass.CompassDirection.South:
                            imgItem.RotateFlip(RotateFlipType.Rotate180FlipNone);
                            break;
                        case Compass.CompassDirection.West:
                            imgItem.RotateFlip(RotateFlipType.Rotate270FlipNone);
                            break;
                    }

                    gMap.DrawImage(imgItem, resize.Width * ant.Location.X, resize.Height * ant.Location.Y);
                    imgItem.Dispose();
                }
            }

            gMap.Dispose();
            return imgMap;
        }
        #endregion
    }
}
