# Stand-in for the scheduling engine's geometry output functions (the engine is not rebuilt). They draw on
# the blocks of each location's model and on the run's results:
#   a location's blocks   the rows of its geological model: a CSV model with X/Y/Z columns (block sizes from
#                         its DX/DY/DZ columns, else the location's block size and bench height) or a block
#                         model (CSV block model, geometry.tcl); all rows, as Prepare_Model takes them
#   the period mined      the stand-in mines a location's blocks top bench first, then in the file's order;
#                         a block is mined in the period in which the location's mined volume, summed over
#                         the periods of the run's production_detailed.csv in the results folder, reaches
#                         the end of that block (blocks not reached are not mined)
# Every file is written in the geometry host stand-in's format (geometry.tcl), whatever PluginPrefix asks;
# its name takes FileExtension.
#   Create Production Block Graphical Results  <GraphicalResultsFolder>/<FileNamePrefix>_<location>: a
#       closed string a mined block (named by its period; each point described by period, period start in
#       DateFormat, material class, volume, mass and the selected qualities, to DecimalPlaces), shrunk by
#       Shrinkage percent; with CreateSolids also a triobject a period holding the blocks as boxes
#   Create Production Bench Plans  <BenchPlansFolder>/<FileNamePrefix>_<location>: a string a period and
#       bench, a segment a block, described by period, date, bench elevation and the bench's volume, mass
#       and mass-weighted qualities
#   Create Production End Of Period Surfaces  <EndOfPeriodSurfacesFolder>/<FileNamePrefix>_<location>_<period>:
#       a triobject named by the period, a grid of GridSpacingX by GridSpacingY over the location's blocks:
#       the upper DTM where given (else the top of the blocks) lowered to the floor of the blocks mined by
#       the end of the period, not below the lower DTM where given
#   Write Periods to Production Block Model  the period each block was mined into BlockModelAttributeName of
#       each location's block model (cleared first with ClearBlockModelAttribute); a location in
#       PeriodSolidsForLocations_Names takes the period of the solid (triobject named by its period) of
#       PeriodSolidsForLocations_Files holding the block's centre
# User calculations are not evaluated: their expressions are not among the functions' inputs.

namespace eval ::MineSchedEngine {}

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

proc ::MineSchedEngine::ParametersXml { parameters } {
    return [ReadFile [file join [dict get $parameters TrashFolder] Parameters.xml]]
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
        lappend blocks [list [dict get $block z] $block]
        incr row
    }
    set ordered {}
    foreach pair [lsort -real -decreasing -index 0 $blocks] {
        lappend ordered [lindex $pair 1]
    }
    return [dict create kind $kind file $path blocks $ordered]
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

# The start of a period of the run's results, in the function's DateFormat.
proc ::MineSchedEngine::PeriodDate { parameters results period } {
    set text [lindex [dict get $results dates $period] 0]
    set scan [expr { [string length $text] > 10 ? "%d/%m/%Y %H:%M:%S" : "%d/%m/%Y" }]
    set format [Parameter $parameters DateFormat dd/MM/yyyy]
    return [clock format [clock scan $text -format $scan -gmt 1] -format [ClockFormat $format] -gmt 1]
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
    set qualities [Selected $parameters MaterialQualityOutput]
    set count 0
    foreach location [ParameterLocations $parameters] {
        set strings {}
        set solids [dict create]
        foreach block [MinedBlocks $parameters $results $location $qualities] {
            set period [dict get $block period]
            set descriptions [list $period [PeriodDate $parameters $results $period] [dict get $block material] \
                [Round $parameters [dict get $block volume]] [Round $parameters [dict get $block mass]]]
            foreach quality $qualities {
                lappend descriptions [Round $parameters [dict get $block values $quality]]
            }
            lappend strings [dict create name $period segments [list [BlockOutline $parameters $block $descriptions]]]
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
    UnevaluatedCalculations $parameters
    return $count
}

proc ::MineSchedEngine::UnevaluatedCalculations { parameters } {
    foreach calculation [Selected $parameters UserCalculationOutput] {
        Message "User calculation \"$calculation\" left out: the stand-in engine does not evaluate user calculations"
    }
}

proc ::MineSchedEngine::CreateBenchPlans { parameters } {
    set results [RunResults $parameters]
    set qualities [Selected $parameters MaterialQualityOutput]
    set count 0
    foreach location [ParameterLocations $parameters] {
        set benches [dict create]
        foreach block [MinedBlocks $parameters $results $location $qualities] {
            dict lappend benches [list [dict get $block period] [dict get $block z]] $block
        }
        set strings {}
        dict for { key blocks } $benches {
            lassign $key period elevation
            set volume 0.0
            set mass 0.0
            foreach quality $qualities {
                set weighted($quality) 0.0
            }
            foreach block $blocks {
                set volume [expr { $volume + [dict get $block volume] }]
                set mass [expr { $mass + [dict get $block mass] }]
                foreach quality $qualities {
                    set value [dict get $block values $quality]
                    set weighted($quality) [expr { $weighted($quality) + [dict get $block mass] * ($value eq "" ? 0.0 : $value) }]
                }
            }
            set descriptions [list $period [PeriodDate $parameters $results $period] [Round $parameters $elevation] \
                [Round $parameters $volume] [Round $parameters $mass]]
            foreach quality $qualities {
                lappend descriptions [Round $parameters [expr { $mass == 0 ? 0.0 : $weighted($quality) / $mass }]]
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
    UnevaluatedCalculations $parameters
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
