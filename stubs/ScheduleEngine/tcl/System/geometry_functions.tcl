# Stand-in for the scheduling engine's geometry output functions (the engine is not rebuilt). They draw on
# the blocks of each location's model and on the run's results:
#   a location's blocks   the rows of its geological model: a CSV model with X/Y/Z columns (block sizes from
#                         its DX/DY/DZ columns, else the location's block size and bench height) or a block
#                         model (CSV block model, geometry.tcl); the rows that meet the location's block
#                         and X, Y, Z plane constraints, as Prepare_Model takes them
#   the period mined      the stand-in mines a location's blocks top bench first, then in the file's order;
#                         a block is mined in the period in which the location's mined volume, summed over
#                         the periods of the run's production_detailed.csv in the results folder, reaches
#                         the end of that block (blocks not reached are not mined)
# Every file is written in the geometry host stand-in's format (geometry.tcl), whatever PluginPrefix asks;
# its name takes FileExtension.
#   Create Production Block Graphical Results  <GraphicalResultsFolder>/<FileNamePrefix>_<location>: a
#       closed string a mined block (named by its period; each point described by period, period start in
#       DateFormat, material class, volume, mass, the selected qualities and user calculations, to
#       DecimalPlaces), shrunk by Shrinkage percent, with DrapeBlocksOverDTMs laid on the location's upper
#       DTM (else its lower DTM) where they cover it; with CreateSolids also a triobject a period holding the
#       blocks as boxes
#   Create Production Bench Plans  <BenchPlansFolder>/<FileNamePrefix>_<location>: a string a period and
#       bench, a segment a block, described by period, date, bench elevation and the bench's volume, mass,
#       mass-weighted qualities and user calculations; a PillarBench location's blocks go to its benches
#       (from its first bench elevation, a number, towards the last, its bench heights taken in turn, as its
#       polygons get them), each at the bench's elevation
#   Create Production End Of Period Surfaces  <EndOfPeriodSurfacesFolder>/<FileNamePrefix>_<location>_<period>:
#       a triobject named by the period, a grid of GridSpacingX by GridSpacingY over the location's blocks:
#       the upper DTM where given (else the top of the blocks) lowered to the floor of the blocks mined by
#       the end of the period, not below the lower DTM where given
#   Write Periods to Production Block Model  the period each block was mined into BlockModelAttributeName of
#       each location's block model (cleared first with ClearBlockModelAttribute); a location in
#       PeriodSolidsForLocations_Names takes the period of the solid (triobject named by its period) of
#       PeriodSolidsForLocations_Files holding the block's centre
# User calculations (UserCalculationOutput(<code>)), the upper and lower DTMs of the locations and the
# PillarBench locations' benches are read from the legacy workbook Parameters.xls in the trash folder (sheets
# ms_calc, ms_animation and ms_location). A user calculation is worked out from the material's volume,
# mass, qualities, PERIOD, PERIOD_DAYS, SCHEDULE_DAYS and the other calculations, with the functions and
# operators of the program's expressions; it is blank where a value it reads is missing.

namespace eval ::MineSchedEngine::tcl::mathfunc {}

proc ::MineSchedEngine::Parameter { parameters name { default "" } } {
    if { [dict exists $parameters $name] } {
        return [dict get $parameters $name]
    }
    return $default
}

# The names of the function parameters "<kind>(<name>)" set to 1, e.g. the selected MaterialQualityOutput(...).
proc ::MineSchedEngine::Selected { parameters kind } {
    set names {}
    dict for { key value } $parameters {
        if { $value eq "1" && [regexp "^$kind\\((.*)\\)\$" $key -> name] } {
            lappend names $name
        }
    }
    return $names
}

# The <ProductionLocation> items of Parameters.xml, name -> item.
proc ::MineSchedEngine::ProductionLocations { xml } {
    set locations [dict create]
    foreach item [Elements $xml ProductionLocations ProductionLocation] {
        set names [regexp -all -inline {<Name type="string">([^<]*)</Name>} $item]
        dict set locations [Unescape [lindex $names end]] $item
    }
    return $locations
}

# The first <$type> item of the list <$list> whose Name is $name ("" when none).
proc ::MineSchedEngine::Definition { xml list type name } {
    foreach item [Elements $xml $list $type] {
        if { [Value $item Name] eq $name } {
            return $item
        }
    }
    return ""
}

proc ::MineSchedEngine::ColumnIndex { columns name } {
    return [expr { $name eq "" ? -1 : [lsearch -exact -nocase $columns $name] }]
}

# The blocks of a location's model in the order the stand-in mines them, each a dict: row (in the model
# file), x y z dx dy dz, material, volume, mass, values (quality -> value). Also the model's kind and file.
# Only the rows that meet the location's block and plane constraints are blocks.
proc ::MineSchedEngine::LocationBlocks { parameters location qualities } {
    set xml [ParametersXml $parameters]
    set locations [ProductionLocations $xml]
    if { ![dict exists $locations $location] } {
        error "Location \"$location\" is not a production location of the parameters"
    }
    set item [dict get $locations $location]
    set source [Value $item GeologicalSourceName]
    set csv [Definition $xml CSVModelDefinitions CSVModelDefinition $source]
    set bm [Definition $xml BlockModelDefinitions BlockModelDefinition $source]
    array set default { DX 0.0 DY 0.0 DZ 0.0 }
    if { $csv ne "" } {
        set kind csv
        set path [ModelFile $parameters [dict create file [Value $csv FilePath]]]
        foreach key { X Y Z } {
            set name($key) [Value $csv ${key}ColumnName]
        }
        foreach { key size } [list DX [Value $item XBlockSize] DY [Value $item YBlockSize] DZ [Value $item BenchHeight]] {
            set name($key) $key
            set default($key) [expr { [string is double -strict $size] ? $size : 0.0 }]
        }
        set material [Value $csv MaterialClassColumnName]
        set qualityColumns [dict create]
        foreach { -> quality column } [regexp -all -inline {<key type="string">([^<]*)</key>\s*<value type="string">([^<]*)</value>} $csv] {
            dict set qualityColumns [Unescape $quality] [Unescape $column]
        }
    } elseif { $bm ne "" } {
        set kind blockmodel
        set path [ModelFile $parameters [dict create file [Value $bm URI]]]
        foreach key { X Y Z DX DY DZ } {
            set name($key) $key
        }
        set material [Value $bm MaterialClassAttributeName]
        set qualityColumns [dict create]
    } else {
        Message "Location \"$location\": the stand-in engine places the blocks of CSV and block models only, not of \"$source\""
        return [dict create kind "" file "" blocks {}]
    }
    set model [ReadBlockModel $path]
    set columns [dict get $model columns]
    foreach key { X Y Z DX DY DZ } {
        set index($key) [ColumnIndex $columns $name($key)]
    }
    if { $index(X) < 0 || $index(Y) < 0 || $index(Z) < 0 } {
        Message "Location \"$location\": the model $path has no block positions (X, Y and Z columns)"
        return [dict create kind "" file "" blocks {}]
    }
    set index(material) [ColumnIndex $columns $material]
    foreach quality $qualities {
        set index(q,$quality) [ColumnIndex $columns [expr { [dict exists $qualityColumns $quality] ? [dict get $qualityColumns $quality] : $quality }]]
    }
    if { $kind eq "csv" } {
        set index(volume) [ColumnIndex $columns [Value $csv VolumeColumnName]]
        set index(mass) [ColumnIndex $columns [Value $csv MassColumnName]]
    } else {
        set index(adjustment) [ColumnIndex $columns [Value $bm VolumeAdjustmentAttributeName]]
        set density [Value $bm DensityValueOrAttributeName]
        set index(density) [ColumnIndex $columns $density]
    }
    set blocks {}
    set row 0
    foreach values [dict get $model rows] {
        if { ![MeetsBlockConstraints $item $columns $values [list $name(X) $name(Y) $name(Z)]] } {
            incr row
            continue
        }
        set block [dict create row $row material [lindex $values $index(material)]]
        foreach key { X Y Z DX DY DZ } {
            dict set block [string tolower $key] [expr { $index($key) < 0 ? $default($key) : [Number $values $index($key)] }]
        }
        if { $kind eq "csv" } {
            dict set block volume [Number $values $index(volume)]
            dict set block mass [Number $values $index(mass)]
        } else {
            set volume [expr { [dict get $block dx] * [dict get $block dy] * [dict get $block dz] }]
            if { $index(adjustment) >= 0 } {
                set volume [expr { $volume * [Number $values $index(adjustment)] }]
            }
            dict set block volume $volume
            dict set block mass [expr { $volume * ($index(density) >= 0 ? [Number $values $index(density)] : ([string is double -strict $density] ? $density : 0.0)) }]
        }
        set valuesOut [dict create]
        foreach quality $qualities {
            set value [lindex $values $index(q,$quality)]
            dict set valuesOut $quality [expr { $index(q,$quality) >= 0 && [string is double -strict $value] ? $value : "" }]
        }
        dict set block values $valuesOut
        lappend blocks $block
        incr row
    }
    return [dict create kind $kind file $path blocks [TopFirst $blocks]]
}

# Blocks (dicts with z) in the order the stand-in mines them: top bench first, then in their order.
proc ::MineSchedEngine::TopFirst { blocks } {
    return [lmap pair [lsort -real -decreasing -index 0 [lmap block $blocks { list [dict get $block z] $block }]] { lindex $pair 1 }]
}

# The run's production_detailed.csv in the results folder: "dates" (period -> start and end, as written)
# and "mined" (location -> period -> volume mined).
proc ::MineSchedEngine::RunResults { parameters } {
    set path [file join [dict get $parameters ResultsFolder] production_detailed.csv]
    if { ![file exists $path] } {
        error "No schedule results in [dict get $parameters ResultsFolder]: run the schedule first"
    }
    set report [ReadBlockModel $path]
    set columns [dict get $report columns]
    foreach key { {Period Number} {Start Date} {End Date} {Mining Location} Volume } {
        set index($key) [ColumnIndex $columns $key]
    }
    set dates [dict create]
    set mined [dict create]
    foreach row [dict get $report rows] {
        set period [lindex $row $index(Period Number)]
        dict set dates $period [list [lindex $row $index(Start Date)] [lindex $row $index(End Date)]]
        set key [list [lindex $row $index(Mining Location)] $period]
        dict set mined {*}$key [expr { ([dict exists $mined {*}$key] ? [dict get $mined {*}$key] : 0.0) + [Number $row $index(Volume)] }]
    }
    return [dict create dates $dates mined $mined]
}

# Sets each block's "period" (0 when not mined by the end of the run) from the location's mined volumes.
proc ::MineSchedEngine::AssignPeriods { blocks minedByPeriod } {
    set total 0.0
    foreach block $blocks {
        set total [expr { $total + [dict get $block volume] }]
    }
    set cumulative {}
    set sum 0.0
    foreach period [lsort -integer [dict keys $minedByPeriod]] {
        set sum [expr { $sum + [dict get $minedByPeriod $period] }]
        lappend cumulative $period $sum
    }
    set end 0.0
    set result {}
    foreach block $blocks {
        set end [expr { $end + [dict get $block volume] }]
        dict set block period 0
        foreach { period sum } $cumulative {
            if { $sum >= $end - 1e-6 * $total } {
                dict set block period $period
                break
            }
        }
        lappend result $block
    }
    return $result
}

# The mined blocks of a location (as LocationBlocks gives them, with their period), from the run's results.
proc ::MineSchedEngine::MinedBlocks { parameters results location qualities } {
    set minedBlocks {}
    foreach block [LocationPeriods $results $location [dict get [LocationBlocks $parameters $location $qualities] blocks]] {
        if { [dict get $block period] != 0 } {
            lappend minedBlocks $block
        }
    }
    return $minedBlocks
}

proc ::MineSchedEngine::LocationPeriods { results location blocks } {
    set mined [dict get $results mined]
    return [AssignPeriods $blocks [expr { [dict exists $mined $location] ? [dict get $mined $location] : {} }]]
}

# A MineSched date format (DD/MM/YYYY, dd-MMM-yyyy HH:mm, ...) as a Tcl clock format.
proc ::MineSchedEngine::ClockFormat { format } {
    set map { yyyy %Y YYYY %Y yy %y YY %y MMMM %B MMM %b MM %m dd %d DD %d HH %H hh %I mm %M ss %S }
    return [string map $map [string map { % %% } $format]]
}

# A date of the run's results (dd/MM/yyyy, with a time or not) in seconds.
proc ::MineSchedEngine::ResultsTime { text } {
    return [clock scan $text -format [expr { [string length $text] > 10 ? "%d/%m/%Y %H:%M:%S" : "%d/%m/%Y" }] -gmt 1]
}

# The start of a period of the run's results, in the function's DateFormat.
proc ::MineSchedEngine::PeriodDate { parameters results period } {
    set format [Parameter $parameters DateFormat dd/MM/yyyy]
    return [clock format [ResultsTime [lindex [dict get $results dates $period] 0]] -format [ClockFormat $format] -gmt 1]
}

proc ::MineSchedEngine::Round { parameters value } {
    if { $value eq "" } {
        return ""
    }
    return [format "%.[Parameter $parameters DecimalPlaces 2]f" $value]
}

# The closed outline of a block at its centre elevation, shrunk by Shrinkage percent, each point described.
proc ::MineSchedEngine::BlockOutline { parameters block descriptions } {
    set keep [expr { 1.0 - [Parameter $parameters Shrinkage 0] / 100.0 }]
    dict with block {
        set hx [expr { $dx * $keep / 2.0 }]
        set hy [expr { $dy * $keep / 2.0 }]
        set outline {}
        foreach { sx sy } { -1 -1 1 -1 1 1 -1 1 -1 -1 } {
            lappend outline [concat [expr { $x + $sx * $hx }] [expr { $y + $sy * $hy }] $z $descriptions]
        }
    }
    return $outline
}

# The twelve triangles of a block's box, shrunk by Shrinkage percent.
proc ::MineSchedEngine::BlockBox { parameters block } {
    set keep [expr { 1.0 - [Parameter $parameters Shrinkage 0] / 100.0 }]
    dict with block {
        foreach i { 0 1 2 3 4 5 6 7 } {
            set c($i) [list [expr { $x + (($i & 1) ? 0.5 : -0.5) * $dx * $keep }] \
                [expr { $y + (($i & 2) ? 0.5 : -0.5) * $dy * $keep }] [expr { $z + (($i & 4) ? 0.5 : -0.5) * $dz * $keep }]]
        }
    }
    set triangles {}
    foreach { a b d e } { 0 2 3 1  4 5 7 6  0 1 5 4  2 6 7 3  0 4 6 2  1 3 7 5 } {
        lappend triangles [concat $c($a) $c($b) $c($d)] [concat $c($a) $c($d) $c($e)]
    }
    return $triangles
}

proc ::MineSchedEngine::OutputFile { parameters folderParameter location { suffix "" } } {
    set name "[Parameter $parameters FileNamePrefix]_[string tolower [SafeFilename $location]]$suffix[Parameter $parameters FileExtension]"
    return [file join [dict get $parameters $folderParameter] $name]
}

proc ::MineSchedEngine::ParameterLocations { parameters } {
    return [lsearch -all -inline -not -exact [split [Parameter $parameters Locations] ";"] ""]
}

proc ::MineSchedEngine::CreateBlockGraphicalResults { parameters } {
    set results [RunResults $parameters]
    lassign [OutputValues $parameters] qualities calculations read
    set dtms [expr { [Parameter $parameters DrapeBlocksOverDTMs] eq "true" ? [LocationDtms $parameters] : {} }]
    set count 0
    foreach location [ParameterLocations $parameters] {
        set strings {}
        set solids [dict create]
        lassign [expr { [dict exists $dtms $location] ? [dict get $dtms $location] : {{} {}} }] upper lower
        foreach block [MinedBlocks $parameters $results $location $read] {
            set period [dict get $block period]
            set descriptions [list $period [PeriodDate $parameters $results $period] [dict get $block material] \
                [Round $parameters [dict get $block volume]] [Round $parameters [dict get $block mass]]]
            foreach value [QualityAndCalculationValues $results $block $qualities $calculations] {
                lappend descriptions [Round $parameters $value]
            }
            set outline {}
            foreach point [BlockOutline $parameters $block $descriptions] {
                set z [SurfaceHeight $upper [lindex $point 0] [lindex $point 1]]
                if { $z eq "" } {
                    set z [SurfaceHeight $lower [lindex $point 0] [lindex $point 1]]
                }
                lappend outline [expr { $z eq "" ? $point : [lreplace $point 2 2 $z] }]
            }
            lappend strings [dict create name $period segments [list $outline]]
            dict lappend solids $period {*}[BlockBox $parameters $block]
        }
        set triobjects {}
        if { [Parameter $parameters CreateSolids] eq "true" } {
            dict for { period triangles } $solids {
                lappend triobjects [dict create name $period triangles $triangles]
            }
        }
        WriteGeometry [OutputFile $parameters GraphicalResultsFolder $location] $strings $triobjects
        Message "Location \"$location\": [llength $strings] mined blocks written"
        incr count
    }
    return $count
}

proc ::MineSchedEngine::CreateBenchPlans { parameters } {
    set results [RunResults $parameters]
    lassign [OutputValues $parameters] qualities calculations read
    set pillarBenches [PillarBenchLocations $parameters]
    set count 0
    foreach location [ParameterLocations $parameters] {
        set benches [dict create]
        foreach block [MinedBlocks $parameters $results $location $read] {
            if { [dict exists $pillarBenches $location] } {
                dict set block z [BenchElevation [dict get $pillarBenches $location] [dict get $block z]]
            }
            dict lappend benches [list [dict get $block period] [dict get $block z]] $block
        }
        set strings {}
        dict for { key blocks } $benches {
            lassign $key period elevation
            set volume 0.0
            set mass 0.0
            foreach quality $read {
                set weighted($quality) 0.0
            }
            foreach block $blocks {
                set volume [expr { $volume + [dict get $block volume] }]
                set mass [expr { $mass + [dict get $block mass] }]
                foreach quality $read {
                    set value [dict get $block values $quality]
                    set weighted($quality) [expr { $weighted($quality) + [dict get $block mass] * ($value eq "" ? 0.0 : $value) }]
                }
            }
            set bench [dict create period $period volume $volume mass $mass values {}]
            foreach quality $read {
                dict set bench values $quality [expr { $mass == 0 ? 0.0 : $weighted($quality) / $mass }]
            }
            set descriptions [list $period [PeriodDate $parameters $results $period] [Round $parameters $elevation] \
                [Round $parameters $volume] [Round $parameters $mass]]
            foreach value [QualityAndCalculationValues $results $bench $qualities $calculations] {
                lappend descriptions [Round $parameters $value]
            }
            set segments {}
            foreach block $blocks {
                lappend segments [BlockOutline $parameters $block $descriptions]
            }
            lappend strings [dict create name $period segments $segments]
        }
        WriteGeometry [OutputFile $parameters BenchPlansFolder $location] $strings
        Message "Location \"$location\": [llength $strings] bench plans written"
        incr count
    }
    return $count
}

# The height of the triangles at x y (the highest where they overlap; "" outside them).
proc ::MineSchedEngine::SurfaceHeight { triangles x y } {
    set height ""
    foreach t $triangles {
        set z [TriangleHeight $t $x $y]
        if { $z ne "" && ($height eq "" || $z > $height) } {
            set height $z
        }
    }
    return $height
}

proc ::MineSchedEngine::TriangleHeight { triangle x y } {
    lassign $triangle x1 y1 z1 x2 y2 z2 x3 y3 z3
    set d [expr { ($y2 - $y3) * ($x1 - $x3) + ($x3 - $x2) * ($y1 - $y3) }]
    if { $d == 0 } {
        return ""
    }
    set a [expr { (($y2 - $y3) * ($x - $x3) + ($x3 - $x2) * ($y - $y3)) / double($d) }]
    set b [expr { (($y3 - $y1) * ($x - $x3) + ($x1 - $x3) * ($y - $y3)) / double($d) }]
    if { $a < -1e-9 || $b < -1e-9 || $a + $b > 1 + 1e-9 } {
        return ""
    }
    return [expr { $a * $z1 + $b * $z2 + (1 - $a - $b) * $z3 }]
}

proc ::MineSchedEngine::DtmTriangles { parameters name location } {
    set path [Parameter $parameters "$name\($location\)"]
    set triangles {}
    if { $path ne "" } {
        foreach triobject [ReadTriobjects $path] {
            set triangles [concat $triangles [dict get $triobject triangles]]
        }
    }
    return $triangles
}

proc ::MineSchedEngine::PeriodCount { xml } {
    set count 0
    foreach item [Elements $xml PeriodDefinitions PeriodsDefinition] {
        incr count [Value $item PeriodCount]
    }
    return $count
}

proc ::MineSchedEngine::CreateEndOfPeriodSurfaces { parameters } {
    set results [RunResults $parameters]
    set xml [ParametersXml $parameters]
    set periods [PeriodCount $xml]
    set gx [Parameter $parameters GridSpacingX 25]
    set gy [Parameter $parameters GridSpacingY 25]
    set count 0
    foreach location [dict keys [ProductionLocations $xml]] {
        set blocks [LocationPeriods $results $location [dict get [LocationBlocks $parameters $location {}] blocks]]
        if { [llength $blocks] == 0 } {
            continue
        }
        set upper [DtmTriangles $parameters UpperDTM $location]
        set lower [DtmTriangles $parameters LowerDTM $location]
        # The grid over the blocks, and the columns of blocks over each grid point.
        set x0 Inf; set x1 -Inf; set y0 Inf; set y1 -Inf; set top -Inf
        foreach block $blocks {
            dict with block {
                set x0 [expr { min($x0, $x - $dx / 2.0) }]; set x1 [expr { max($x1, $x + $dx / 2.0) }]
                set y0 [expr { min($y0, $y - $dy / 2.0) }]; set y1 [expr { max($y1, $y + $dy / 2.0) }]
                set top [expr { max($top, $z + $dz / 2.0) }]
            }
        }
        set xs {}
        for { set i 0 } { $x0 + $i * $gx < $x1 } { incr i } { lappend xs [expr { $x0 + $i * $gx }] }
        lappend xs $x1
        set ys {}
        for { set j 0 } { $y0 + $j * $gy < $y1 } { incr j } { lappend ys [expr { $y0 + $j * $gy }] }
        lappend ys $y1
        set columns {}
        foreach y $ys {
            foreach x $xs {
                lappend columns [SurfaceColumn $blocks $upper $lower $top $x $y]
            }
        }
        for { set p 1 } { $p <= $periods } { incr p } {
            set heights {}
            foreach column $columns {
                lappend heights [SurfaceHeightAtEnd $column $p]
            }
            set triangles {}
            for { set j 0 } { $j < [llength $ys] - 1 } { incr j } {
                for { set i 0 } { $i < [llength $xs] - 1 } { incr i } {
                    set n [llength $xs]
                    set a [list [lindex $xs $i] [lindex $ys $j] [lindex $heights [expr { $j * $n + $i }]]]
                    set b [list [lindex $xs $i+1] [lindex $ys $j] [lindex $heights [expr { $j * $n + $i + 1 }]]]
                    set c [list [lindex $xs $i+1] [lindex $ys $j+1] [lindex $heights [expr { ($j + 1) * $n + $i + 1 }]]]
                    set d [list [lindex $xs $i] [lindex $ys $j+1] [lindex $heights [expr { ($j + 1) * $n + $i }]]]
                    lappend triangles [concat $a $b $c] [concat $a $c $d]
                }
            }
            WriteGeometry [OutputFile $parameters EndOfPeriodSurfacesFolder $location _$p] {} [list [dict create name $p triangles $triangles]]
        }
        Message "Location \"$location\": $periods end of period surfaces written"
        incr count
    }
    return $count
}

# A grid point of a surface: its height before mining (the upper DTM, else the top of the blocks there, else
# of the location), the lower DTM's height ("" where none) and the period and floor of each block there.
proc ::MineSchedEngine::SurfaceColumn { blocks upper lower top x y } {
    set surface [SurfaceHeight $upper $x $y]
    set blockTop -Inf
    set floors {}
    foreach block $blocks {
        foreach key { x y z dx dy dz period } {
            set b($key) [dict get $block $key]
        }
        if { abs($x - $b(x)) <= $b(dx) / 2.0 + 1e-9 && abs($y - $b(y)) <= $b(dy) / 2.0 + 1e-9 } {
            set blockTop [expr { max($blockTop, $b(z) + $b(dz) / 2.0) }]
            if { $b(period) > 0 } {
                lappend floors $b(period) [expr { $b(z) - $b(dz) / 2.0 }]
            }
        }
    }
    if { $surface eq "" } {
        set surface [expr { $blockTop > -Inf ? $blockTop : $top }]
    }
    return [list $surface [SurfaceHeight $lower $x $y] $floors]
}

# The height of a grid point at the end of period p: lowered to the floor of the blocks mined there by then,
# not below the lower DTM.
proc ::MineSchedEngine::SurfaceHeightAtEnd { column p } {
    lassign $column surface bottom floors
    foreach { period floor } $floors {
        if { $period <= $p } {
            set surface [expr { min($surface, $floor) }]
        }
    }
    return [expr { $bottom eq "" ? $surface : max($surface, $bottom) }]
}

# Whether the point x y z is inside the closed triangles: an odd count of them above it (the point nudged
# off their edges).
proc ::MineSchedEngine::InsideSolid { triangles x y z } {
    set x [expr { $x + 1.3e-7 }]
    set y [expr { $y + 0.7e-7 }]
    set above 0
    foreach t $triangles {
        set h [TriangleHeight $t $x $y]
        if { $h ne "" && $h > $z } {
            incr above
        }
    }
    return [expr { $above % 2 == 1 }]
}

proc ::MineSchedEngine::WritePeriodsToBlockModel { parameters } {
    set attribute [Parameter $parameters BlockModelAttributeName]
    if { $attribute eq "" } {
        error "No block model attribute to write the periods into"
    }
    set results [RunResults $parameters]
    set names [dict keys [ProductionLocations [ParametersXml $parameters]]]
    set solids [dict create]
    foreach location [Parameter $parameters PeriodSolidsForLocations_Names] file [Parameter $parameters PeriodSolidsForLocations_Files] {
        dict set solids $location [ReadTriobjects $file]
    }
    set cleared {}
    set count 0
    foreach pattern [split [Parameter $parameters Locations] ";,"] {
        foreach location [lsearch -all -inline -glob $names [string trim $pattern]] {
            set model [LocationBlocks $parameters $location {}]
            if { [dict get $model kind] eq "csv" } {
                Message "Location \"$location\": its model is not a block model; nothing written"
            }
            if { [dict get $model kind] ne "blockmodel" } {
                continue
            }
            set path [dict get $model file]
            set blocks [dict get $model blocks]
            if { [dict exists $solids $location] } {
                set placed {}
                foreach block $blocks {
                    dict set block period 0
                    foreach triobject [dict get $solids $location] {
                        if { [InsideSolid [dict get $triobject triangles] [dict get $block x] [dict get $block y] [dict get $block z]] } {
                            dict set block period [dict get $triobject name]
                        }
                    }
                    lappend placed $block
                }
                set blocks $placed
            } else {
                set blocks [LocationPeriods $results $location $blocks]
            }
            set bm [ReadBlockModel $path]
            set columns [dict get $bm columns]
            set rows [dict get $bm rows]
            set column [ColumnIndex $columns $attribute]
            if { $column < 0 } {
                lappend columns $attribute
                set column [expr { [llength $columns] - 1 }]
            }
            set clear [expr { [Parameter $parameters ClearBlockModelAttribute] eq "yes" && $path ni $cleared }]
            lappend cleared $path
            for { set i 0 } { $i < [llength $rows] } { incr i } {
                set row [lindex $rows $i]
                while { [llength $row] <= $column } {
                    lappend row ""
                }
                if { $clear } {
                    lset row $column ""
                }
                lset rows $i $row
            }
            set written 0
            foreach block $blocks {
                if { [dict get $block period] ne "0" } {
                    lset rows [dict get $block row] $column [dict get $block period]
                    incr written
                }
            }
            WriteBlockModel $path [dict create columns $columns rows $rows]
            Message "Location \"$location\": periods written to $written of [llength $blocks] blocks of $path ($attribute)"
            incr count
        }
    }
    return $count
}

# --- User calculations, DTMs and PillarBench benches, from the legacy parameters workbook

# A cell of a sheet of the legacy workbook's cells ("" when empty).
proc ::MineSchedEngine::SheetCell { cells row column } {
    return [expr { [dict exists $cells $row,$column] ? [string trim [dict get $cells $row,$column]] : "" }]
}

proc ::MineSchedEngine::LegacySheet { parameters sheet } {
    return [ReadWorkbookSheet [file join [dict get $parameters LegacyParametersFolder] Parameters.xls] $sheet]
}

# The values an output writes after volume and mass: the selected qualities, the selected user
# calculations (a dict of "selected", their codes, and "expressions", code -> expression of the ms_calc
# sheet's active rows from row 25: active, code, expression in columns B to D) and the qualities read
# from the model for them (the selected ones and the names the calculations read).
proc ::MineSchedEngine::OutputValues { parameters } {
    set selected [Selected $parameters UserCalculationOutput]
    # (The block results are handed the user calculations as qualities too: they are written once.)
    set qualities [lmap quality [Selected $parameters MaterialQualityOutput] {
        if { [lsearch -exact -nocase $selected $quality] >= 0 } { continue } { set quality } }]
    set expressions [dict create]
    if { [llength $selected] > 0 } {
        set cells [LegacySheet $parameters ms_calc]
        for { set r 24 } { [SheetCell $cells $r 2] ne "" } { incr r } {
            if { [string tolower [SheetCell $cells $r 1]] ne "no" } {
                dict set expressions [string toupper [SheetCell $cells $r 2]] [SheetCell $cells $r 3]
            }
        }
    }
    set read $qualities
    set names [string toupper $selected]
    for { set i 0 } { $i < [llength $names] } { incr i } {
        set name [lindex $names $i]
        if { [dict exists $expressions $name] } {
            foreach token [ExpressionTokens [dict get $expressions $name]] {
                set word [string toupper [string trim $token {[]}]]
                if { [regexp {^[A-Z_\[]} $token] && [string index $token end] ne "(" && $word ni $names
                        && ![dict exists [ExpressionWords] $word] && ![regexp {^(PROD(UCTION)?_)?(MASS|VOL(UME)?|LENGTH)$|^PERIOD(_NUM|_NUMBER|_DAYS)?$|^SCHEDULE_DAYS$} $word] } {
                    lappend names $word
                    if { ![dict exists $expressions $word] && [lsearch -exact -nocase $read $word] < 0 } {
                        lappend read $word
                    }
                }
            }
        }
    }
    return [list $qualities [dict create selected $selected expressions $expressions] $read]
}

# The values of the qualities and then of the user calculations of a block or bench (a dict of period,
# volume, mass and values, quality -> value).
proc ::MineSchedEngine::QualityAndCalculationValues { results material qualities calculations } {
    set result {}
    foreach quality $qualities {
        lappend result [dict get $material values $quality]
    }
    if { [llength [dict get $calculations selected]] == 0 } {
        return $result
    }
    set values [dict create]
    dict for { quality value } [dict get $material values] {
        dict set values [string toupper $quality] $value
    }
    foreach key { MASS PROD_MASS PRODUCTION_MASS } {
        dict set values $key [dict get $material mass]
    }
    foreach key { VOLUME PRODUCTION_VOLUME PROD_VOL PROD_VOLUME } {
        dict set values $key [dict get $material volume]
    }
    foreach key { LENGTH PROD_LENGTH PROD_LEN PRODUCTION_LENGTH } {
        dict set values $key 0.0
    }
    set period [dict get $material period]
    foreach key { PERIOD PERIOD_NUM PERIOD_NUMBER } {
        dict set values $key $period
    }
    set dates [dict get $results dates]
    lassign [dict get $dates $period] start end
    set first [lindex [dict get $dates [lindex [lsort -integer [dict keys $dates]] 0]] 0]
    dict set values PERIOD_DAYS [expr { ([ResultsTime $end] - [ResultsTime $start]) / 86400.0 }]
    dict set values SCHEDULE_DAYS [expr { ([ResultsTime $end] - [ResultsTime $first]) / 86400.0 }]
    foreach name [dict get $calculations selected] {
        lappend result [expr { [dict get $material mass] > 0 && [dict get $material volume] > 0 ?
            [Calculate [dict get $calculations expressions] [string toupper $name] $values] : "" }]
    }
    return $result
}

# An expression's tokens: [names], names (a function's with its "("), numbers and operators.
proc ::MineSchedEngine::ExpressionTokens { expression } {
    return [regexp -all -inline {\[[^\]]*\]|[A-Za-z_][A-Za-z0-9_]*(?:\s*\()?|[0-9]*\.?[0-9]+(?:[eE][-+]?[0-9]+)?|<>|<=|>=|==|!=|&&|\|\||\S} $expression]
}

# The expression words and operators of the program's expressions as Tcl's.
proc ::MineSchedEngine::ExpressionWords { } {
    return { AND && OR || NOT ! TRUE 1 FALSE 0 = == <> != }
}

# The value of the user calculation "name" (upper case) for the values given (upper-case name -> value):
# its expression with each name replaced by the calculation of that code or its value, worked out by
# Tcl ("" where a value is missing or the expression does not work out).
proc ::MineSchedEngine::Calculate { expressions name values { depth 0 } } {
    if { $depth > 20 || ![dict exists $expressions $name] } {
        return ""
    }
    set text ""
    foreach token [ExpressionTokens [dict get $expressions $name]] {
        set word [string toupper [string trim $token {[]}]]
        if { [string index $token end] eq "(" } {
            append text " [string tolower [string trimright $token {( }]]("
        } elseif { [dict exists [ExpressionWords] $word] } {
            append text " [dict get [ExpressionWords] $word] "
        } elseif { [string is double -strict $token] } {
            append text " [expr { double($token) }] "
        } elseif { [regexp {^[A-Z_]} $word] } {
            set value [expr { [dict exists $expressions $word] ? [Calculate $expressions $word $values [expr { $depth + 1 }]] : [Field $values $word] }]
            if { ![string is double -strict $value] } {
                return ""
            }
            append text " [expr { double($value) }] "
        } elseif { $token in { + - * / % ( ) , < > <= >= == != && || ! ? : } } {
            append text $token
        } else {
            return ""
        }
    }
    if { [catch { expr $text } result] || ![string is double -strict $result] } {
        return ""
    }
    return $result
}

# The functions of the program's expressions that Tcl has not, for Calculate.
proc ::MineSchedEngine::tcl::mathfunc::iif { condition ifTrue ifFalse } {
    return [expr { $condition ? $ifTrue : $ifFalse }]
}
proc ::MineSchedEngine::tcl::mathfunc::nint { value } {
    set n [expr { round($value) }]
    return [expr { abs($value - entier($value)) == 0.5 && $n % 2 != 0 ? $n - ($value > 0 ? 1 : -1) : $n }]
}
proc ::MineSchedEngine::tcl::mathfunc::integer { value } {
    return [expr { int($value) }]
}
proc ::MineSchedEngine::tcl::mathfunc::frac { value } {
    return [expr { $value - int($value) }]
}

# The triangles of each location's upper and lower DTMs (the ms_animation sheet's rows from row 31:
# active, location, upper and lower DTM in columns B to E): location -> list of the two.
proc ::MineSchedEngine::LocationDtms { parameters } {
    set cells [LegacySheet $parameters ms_animation]
    set dtms [dict create]
    for { set r 30 } { [SheetCell $cells $r 2] ne "" } { incr r } {
        set surfaces {}
        foreach column { 3 4 } {
            set triangles {}
            if { [SheetCell $cells $r $column] ne "" } {
                foreach triobject [ReadTriobjects [ScenarioFile $parameters [SheetCell $cells $r $column]]] {
                    lappend triangles {*}[dict get $triobject triangles]
                }
            }
            lappend surfaces $triangles
        }
        dict set dtms [SheetCell $cells $r 2] $surfaces
    }
    return $dtms
}

# The benches of the PillarBench locations with a first bench elevation and bench heights that are
# numbers (the ms_location sheet's rows from row 24: name in column C, mining method G, bench elevation
# L, first and last bench elevation M and N, bench heights O): location -> list of benches, each its
# lowest and highest elevation and its elevation. As GraphicalSequencingHelper.GenerateBenches makes
# them: from the first elevation towards the last (the first alone: one bench a height), the heights
# taken in turn (backwards for a bottom elevation), the elevation the bench's top, bottom or middle.
proc ::MineSchedEngine::PillarBenchLocations { parameters } {
    set cells [LegacySheet $parameters ms_location]
    set locations [dict create]
    for { set r 23 } { [SheetCell $cells $r 2] ne "" } { incr r } {
        lassign [lmap c { 6 11 12 13 14 } { SheetCell $cells $r $c }] method position first last heights
        set heights [lmap height [split $heights ";"] { string trim $height }]
        if { $method ne "PillarBench" || ![string is double -strict $first] || [llength $heights] == 0 } {
            continue
        }
        if { ![string is double -strict $last] } {
            set last $first
        }
        if { [lsearch -not -regexp $heights {^[0-9.]+$}] >= 0 } {
            continue
        }
        if { $position eq "Bottom" } {
            set heights [lreverse $heights]
        }
        set n [llength $heights]
        set sign [expr { $first >= $last ? 1 : -1 }]
        set current $first
        set benches {}
        while { (($first == $last && [llength $benches] < $n) || ($first > $last && $current >= $last) || ($first < $last && $current <= $last)) && [llength $benches] <= 10000 } {
            set height [lindex $heights [expr { [llength $benches] % $n }]]
            set next [lindex $heights [expr { ([llength $benches] + 1) % $n }]]
            switch -- $position {
                Top { lappend benches [list [expr { $current - $height }] $current $current] }
                Bottom { lappend benches [list $current [expr { $current + $height }] $current] }
                default { lappend benches [list [expr { $current - $height / 2.0 }] [expr { $current + $height / 2.0 }] $current] }
            }
            set current [expr { $current - $sign * ($position eq "Top" ? $height : $position eq "Bottom" ? $next : ($height + $next) / 2.0) }]
        }
        dict set locations [SheetCell $cells $r 2] $benches
    }
    return $locations
}

# The elevation of the bench holding z (z itself when none does).
proc ::MineSchedEngine::BenchElevation { benches z } {
    foreach bench $benches {
        lassign $bench lowest highest elevation
        if { $z >= $lowest && $z < $highest } {
            return $elevation
        }
    }
    return $z
}
